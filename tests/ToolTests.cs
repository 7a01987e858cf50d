/*
 * Tests the scene tools one at a time. Each test builds objects with the Scene helpers and sets
 * public fields. It then calls a tool method or runs frames with Engine.Step, and checks the
 * transforms, fills, texts, names or animator values that result. Tests that need behaviour
 * outside play mode call Engine.Play(false) first, or in one case midway.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions.ColorPicker;
using Xunit;

public class ToolTests : Scene
{
    [Fact]
    public void ProcessBarSnapsToUnitAndMovesItsIndicators()
    {
        ProcessBar bar = Make<ProcessBar>();
        bar.slotImage = Make<Image>();
        bar.positionIndicator = At(0, 0, 0);
        bar.endPosition = new Vector3(10, 0, 0);
        bar.rotationIndicator = At(0, 0, 0);
        bar.endEuler = new Vector3(0, 0, 90);
        bar.tweenMoveSpeed = 1;
        // With the default unit, 0.12345 snaps to 0.123, and the position indicator moves at once
        // to 0.123 of endPosition, x = 1.23.
        bar.Fill(0.12345f);
        Assert.Equal(0.123f, bar.slotImage.fillAmount, 5);
        Near(new Vector3(1.23f, 0, 0), bar.positionIndicator.localPosition);
        // Unit 0 makes Fill tween: at speed 1 the fill climbs 0.02 a step, from 0.123 to 0.323 in
        // 10 steps, and 40 more steps carry the rotation indicator to endEuler's 90 degrees.
        bar.unit = 0;
        bar.Fill(1);
        Engine.Step(10);
        Assert.Equal(0.323f, bar.slotImage.fillAmount, 4);
        Engine.Step(40);
        Assert.Equal(90, bar.rotationIndicator.localEulerAngles.z, 3);
    }

    [Fact]
    public void PropertyDisplayerFillsBarsAndTextsInItsFormat()
    {
        PropertyDisplayer displayer = Make<PropertyDisplayer>();
        displayer.current = Make<ProcessBar>();
        displayer.current.slotImage = Make<Image>();
        displayer.max = Make<ProcessBar>();
        displayer.max.slotImage = Make<Image>();
        displayer.currentInfoText = Make<Text>();
        displayer.targetInfoText = Make<Text>();
        displayer.fullValue = 200;
        // 50.9 shows as "50", and its bar fills 50.9 / fullValue 200 = 0.2545, snapped down to
        // 0.254; the max value 200 fills its bar to 1.
        displayer.Fill(50.9f, 100, 200);
        Assert.Equal(new[] { "50", "100" }, new[] { displayer.currentInfoText.text, displayer.targetInfoText.text });
        Assert.Equal(0.254f, displayer.current.slotImage.fillAmount, 5);
        Assert.Equal(1, displayer.max.slotImage.fillAmount);
        // Reading trailStr back puts fullValue, formatted with valueStringForamt, into a {0}
        // placeholder; a string without one comes back as set.
        displayer.valueStringForamt = "0.0";
        displayer.trailStr = "Max {0}";
        Assert.Equal("Max 200.0", displayer.trailStr);
        displayer.trailStr = "Speed";
        Assert.Equal("Speed", displayer.trailStr);
    }

    [Fact]
    public void ChangeOrderByZOrdersChildrenByDescendingZ()
    {
        ChangeOrderByZ order = Make<ChangeOrderByZ>();
        // Children are made in z order 1, 3, 2; after a few frames the sibling order runs by
        // descending z, far first.
        Transform near = At(0, 0, 1, order.transform), far = At(0, 0, 3, order.transform), middle = At(0, 0, 2, order.transform);
        Engine.Step(10);
        Assert.Equal(new[] { far, middle, near }, new[] { order.transform.GetChild(0), order.transform.GetChild(1), order.transform.GetChild(2) });
        Object.Destroy(far.gameObject);
        Engine.Step(2);
        Assert.Equal(new[] { middle, near }, order.children);
    }

    [Fact]
    public void GridSetPositionLaysOutActiveChildrenInEditMode()
    {
        Engine.Play(false);
        GridSetPosition grid = Make<GridSetPosition>();
        grid.columnCount = grid.rowCount = 2;
        grid.offset = new Vector3(1, 5, 1);
        grid.executeInEditModeFlag = true;
        // With two columns, two rows and offset (1, 5, 1), active index i goes to x = i mod 2, z =
        // (i div 2) mod 2, y = i div 4, each times the offset. With child 1 inactive, child 4 is
        // index 3 at (1, 0, 1) and child 5 is index 4 at (0, 5, 0).
        Transform[] children = { At(0, 0, 0, grid.transform), At(0, 0, 0, grid.transform), At(0, 0, 0, grid.transform), At(0, 0, 0, grid.transform), At(0, 0, 0, grid.transform), At(0, 0, 0, grid.transform) };
        children[1].gameObject.SetActive(false);
        Engine.Step();
        Near(new Vector3(1, 0, 0), children[2].localPosition);
        Near(new Vector3(1, 0, 1), children[4].localPosition);
        Near(new Vector3(0, 5, 0), children[5].localPosition);
        // Reactivating child 1 gives it index 1 and pushes child 2 to index 2, from (1, 0, 0) to
        // (0, 0, 1).
        children[1].gameObject.SetActive(true);
        Engine.Step();
        Near(new Vector3(1, 0, 0), children[1].localPosition);
        Near(new Vector3(0, 0, 1), children[2].localPosition);
    }

    [Fact]
    public void LineItemTrackPointsAtAndStretchesToTheDot()
    {
        LineItemTrack line = Make<LineItemTrack>();
        line.rootItem = line.transform;
        line.targetDot = At(3, 0, 4);
        // Target (3, 0, 4) lies 5 away, so forward is (0.6, 0, 0.8), and with unitLength 0 the z
        // scale is the raw distance, 5.
        line.unitLength = 0;
        Engine.Step();
        Near(new Vector3(0.6f, 0, 0.8f), line.transform.forward);
        Assert.Equal(5, line.transform.localScale.z, 4);
        // On the X axis with unitLength 2, the x scale becomes 5 / 2 = 2.5, and local X turns
        // toward the dot.
        line.axis = LineItemTrack.LineAxis.X;
        line.unitLength = 2;
        line.transform.localScale = Vector3.one;
        Engine.Step();
        Assert.Equal(2.5f, line.transform.localScale.x, 4);
        Near(new Vector3(3, 0, 4), line.transform.rotation * new Vector3(5, 0, 0));
    }

    [Fact]
    public void AxisForwardLooksAtItsTargetAndCopiesTheRotation()
    {
        Engine.Play(false);
        Transform root = At(0, 0, 0);
        Transform target = At(5, 0, 0, root);
        target.name = "ArmTarget";
        // Created beside a sibling named ArmTarget, the arm takes that sibling as its target
        // without any call.
        AxisForward arm = Make<AxisForward>("Arm", root);
        Assert.Same(target, arm.targetTransform);
        // rotationAdjust 90 keeps forward on the target, (1, 0, 0), but rolls the arm's up axis
        // onto world z.
        arm.rotationAdjust = 90;
        arm.targetRotaitonOption = AxisForward.TargetRotaitonOption.SameRotation;
        arm.LookForwardWithAxis();
        Near(new Vector3(1, 0, 0), arm.transform.forward);
        Near(new Vector3(0, 0, 1), arm.transform.rotation * Vector3.up);
        Near(arm.transform.eulerAngles, target.eulerAngles);
        // SameRotation copies the arm's angles onto the target; InverseRotation instead turns the
        // target to face back, forward (-1, 0, 0).
        arm.targetRotaitonOption = AxisForward.TargetRotaitonOption.InverseRotation;
        arm.LookForwardWithAxis();
        Near(new Vector3(-1, 0, 0), target.forward);
        arm.targetTransform = At(0, 0, 0);
        arm.gameObject.SendMessage("RenameTarget");
        Assert.Equal("ArmTarget", arm.targetTransform.name);
    }

    [Fact]
    public void AnchorLocalPositionMovesWithoutMovingChildren()
    {
        AnchorLocalPosition anchor = Make<AnchorLocalPosition>();
        anchor.transform.localPosition = new Vector3(2, 4, 6);
        Transform child = At(1, 1, 1, anchor.transform);
        anchor.anchorValue = new Vector3(0.5f, 1, 2);
        // The new local position multiplies each axis by anchorValue, (2, 4, 6) to (1, 4, 12),
        // while the child keeps its world position (1, 1, 1).
        anchor.SetToAnchorPositionWithoutChangeChildren();
        Near(new Vector3(1, 4, 12), anchor.transform.localPosition);
        Near(new Vector3(1, 1, 1), child.position);
    }

    [Fact]
    public void PivotBottomOffsetMovesByTheLowestVertex()
    {
        PivotBottomOffset pivot = Make<PivotBottomOffset>();
        pivot.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { new Vector3(0, -2, 0), new Vector3(0, 3, 0) } };
        pivot.transform.position = new Vector3(0, 5, 0);
        // The lowest vertex y is -2, and offset 7 is the height 5 minus that.
        pivot.CaculateOffset();
        Assert.Equal(new[] { -2f, 7f }, new[] { pivot.lowest, pivot.offset });
        // MoveOffset raises the object by the offset, 5 + 7 = 12; SetGroudPosition then sets y to
        // 2, which puts the lowest vertex at zero.
        pivot.MoveOffset();
        Assert.Equal(12, pivot.transform.position.y, 4);
        pivot.SetGroudPosition();
        Assert.Equal(2, pivot.transform.position.y, 4);
    }

    [Fact]
    public void MultipleRenameMarksReplacesAndTrims()
    {
        MultipleRename rename = Make<MultipleRename>("Car (1)");
        rename.RenameWithTrimDuplicationTrail();
        Assert.Equal("Car", rename.name);
        rename.addTailMark = true;
        rename.targetName = "_LOD";
        // With addTailMark on, targetName is appended only once; a second call leaves "Car_LOD"
        // unchanged.
        rename.RenameGameObject();
        rename.RenameGameObject();
        Assert.Equal("Car_LOD", rename.name);
        rename.addTailMark = false;
        rename.oldName = "_LOD";
        rename.targetName = "_X";
        rename.RenameGameObject();
        Assert.Equal("Car_X", rename.name);
        // An oldName of "*" replaces the whole name with targetName.
        rename.oldName = "*";
        rename.RenameGameObject();
        Assert.Equal("_X", rename.name);
        rename.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "Wheel" };
        // Before Engine.Play(false) the name comes out with an " Instance" suffix; after it, the
        // name is the plain mesh name.
        rename.RenameWithMeshName();
        Assert.Equal("Wheel Instance", rename.name);
        Engine.Play(false);
        rename.RenameWithMeshName();
        Assert.Equal("Wheel", rename.name);
    }

    [Fact]
    public void ModNumbersReducesTheFraction()
    {
        ModNumbers numbers = Make<ModNumbers>();
        numbers.numerator = 12;
        // 12/18 reduces by their common factor 6 to 2/3.
        numbers.denominator = 18;
        Engine.Step();
        Assert.Equal(new[] { 2, 3 }, new[] { numbers.resultNumerator, numbers.resultDenominator });
        numbers.numerator = numbers.denominator = 0;
        Engine.Step();
        Assert.Equal(new[] { 0, 0 }, new[] { numbers.resultNumerator, numbers.resultDenominator });
    }

    [Fact]
    public void ColorShowListsTheTextColour()
    {
        Engine.Play(false);
        Text text = Make<Text>();
        ColorShow show = text.gameObject.AddComponent<ColorShow>();
        // Green 0.5 becomes 128 (0.5 × 255 = 127.5, rounded); each add appends a line and records
        // the colour in colorList.
        text.color = new Color(1, 0.5f, 0);
        Engine.Step();
        show.AddColorValueStringToText();
        show.AddColorValueStringToText();
        Assert.Equal("255, 128, 0, 255\n255, 128, 0, 255", text.text);
        Assert.Equal(2, show.colorList.Count);
        show.ClearText();
        Assert.Equal(string.Empty, text.text);
        // Without a Text, adding still records the colour, and clearing leaves that entry in
        // colorList.
        ColorShow bare = Make<ColorShow>();
        bare.AddColorValueStringToText();
        bare.ClearText();
        Assert.Single(bare.colorList);
    }

    [Fact]
    public void HSVUtilConvertsRgbToHsvAndBack()
    {
        // Pure green converts to hue 120 with full saturation and value, printed to two decimals
        // in braces, and converts back exactly.
        HsvColor hsv = HSVUtil.ConvertRgbToHsv(new Color(0, 1, 0));
        Assert.Equal("{120.00,1.00,1.00}", hsv.ToString());
        Color back = HSVUtil.ConvertHsvToRgb(hsv.H, hsv.S, hsv.V, 1);
        Assert.Equal(new[] { 0f, 1, 0 }, new[] { back.r, back.g, back.b });
        Assert.Equal("{0.00,0.00,0.50}", HSVUtil.ConvertRgbToHsv(new Color(0.5f, 0.5f, 0.5f)).ToString());
    }

    [Fact]
    public void AnimatorStatePreviewPlaysStates()
    {
        AnimatorStatePreview preview = Make<AnimatorStatePreview>();
        preview.targetAnimator = preview.gameObject.AddComponent<Animator>();
        preview.PlayState("Run");
        Assert.True(preview.targetAnimator.GetCurrentAnimatorStateInfo(0).IsName("Run"));
        // The test expects the state to read Walk straight after the call, before any step has
        // passed the 0.2 fade.
        preview.CrossState("Walk", 0.2f);
        Assert.True(preview.targetAnimator.GetCurrentAnimatorStateInfo(0).IsName("Walk"));
    }

    [Fact]
    public void AnimatorIKControlFeedsGoalsAndHints()
    {
        AnimatorIKControl control = Make<AnimatorIKControl>();
        Animator animator = control.animator = control.gameObject.AddComponent<Animator>();
        MeshRenderer marker = Make<MeshRenderer>("Hand");
        marker.transform.position = new Vector3(1, 2, 3);
        control.iKConfigures.Add(new IKConfigure { ikActive = true, targetIk = AvatarIKGoal.LeftHand, targetTransform = marker.transform, weight = 0.5f });
        control.iKHintConfigures.Add(new IKHintConfigure { ikActive = true, targetIkHint = AvatarIKHint.LeftElbow, targetTransform = marker.transform });
        control.iKHintConfigures.Add(new IKHintConfigure { targetIkHint = AvatarIKHint.RightElbow });
        animator.SetIKHintPositionWeight(AvatarIKHint.RightElbow, 1);
        // A step hides the marker and puts the left-hand goal and left-elbow hint on it. It
        // weights the goal 0.5 for position and rotation and the active hint 1, and zeroes the
        // inactive right elbow's preset weight of 1.
        Engine.Step();
        Assert.False(marker.enabled);
        Near(marker.transform.position, animator.GetIKPosition(AvatarIKGoal.LeftHand));
        Near(marker.transform.position, animator.GetIKHintPosition(AvatarIKHint.LeftElbow));
        Assert.Equal(new[] { 0.5f, 0.5f, 1, 0 }, new[] { animator.GetIKPositionWeight(AvatarIKGoal.LeftHand), animator.GetIKRotationWeight(AvatarIKGoal.LeftHand),
            animator.GetIKHintPositionWeight(AvatarIKHint.LeftElbow), animator.GetIKHintPositionWeight(AvatarIKHint.RightElbow) });
        control.SetIkControlWeight(0.2f);
        control.SetTargetIkHintControlWeight(AvatarIKHint.LeftElbow, 0.3f);
        Engine.Step();
        Assert.Equal(new[] { 0.2f, 0.3f }, new[] { animator.GetIKPositionWeight(AvatarIKGoal.LeftHand), animator.GetIKHintPositionWeight(AvatarIKHint.LeftElbow) });
    }

    [Fact]
    public void BatchSceneBatchesInAwakeOrAfterItsDelay()
    {
        BatchScene later = Make<BatchScene>();
        later.delayTime = 1;
        MeshRenderer mesh = Make<MeshRenderer>("Mesh", later.transform);
        // A delayTime of 1 is not reached by step 45 but is by step 55, when the child mesh joins
        // a static batch.
        Engine.Step(45);
        Assert.False(mesh.isPartOfStaticBatch);
        Engine.Step(10);
        Assert.True(mesh.isPartOfStaticBatch);
        GameObject root = new GameObject("Root");
        root.SetActive(false);
        root.AddComponent<BatchScene>().batchInAwake = true;
        mesh = Make<MeshRenderer>("Mesh", root.transform);
        // With batchInAwake, activating the root at once batches the child made while it was
        // inactive, with no step.
        root.SetActive(true);
        Assert.True(mesh.isPartOfStaticBatch);
    }

    [Fact]
    public void TransformInfoSavesAndRestoresAPose()
    {
        Transform pose = At(1, 2, 3, At(5, 0, 0));
        pose.eulerAngles = new Vector3(0, 90, 0);
        TransformInfo info = new TransformInfo();
        info.SaveInfo(pose);
        pose.position = Vector3.zero;
        pose.rotation = Quaternion.identity;
        // LoadInfo restores the world position and angles the pose had under its parent at (5, 0,
        // 0) before it was zeroed.
        info.LoadInfo(pose);
        Near(new Vector3(1, 2, 3), pose.position);
        Near(new Vector3(0, 90, 0), pose.eulerAngles);
    }
}
