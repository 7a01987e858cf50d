/*
 * Context-menu commands that rename this GameObject. They can append a suffix, replace part or all
 * of the name, copy the mesh name, or strip a trailing integer in parentheses, such as the counter
 * on duplicated objects.
 */
using UnityEngine;

public class MultipleRename : MonoBehaviour
{
    public string targetName;
    public bool addTailMark;
    public string oldName = "*";

    [ContextMenu("RenameGameObject")]
    public void RenameGameObject()
    {
        if(addTailMark)
        {
            // The suffix is added only if the name does not already end with it, so repeated use
            // does not stack suffixes.
            if (!gameObject.name.EndsWith(targetName))
            {
                gameObject.name = gameObject.name + targetName;
            }
        }
        else
        {
            // A "*" anywhere in oldName replaces the whole name. Otherwise every occurrence of
            // oldName is replaced, and string.Replace throws if oldName is empty.
            if (oldName.Contains("*"))
            {
                gameObject.name = targetName;
            }
            else
            {
                gameObject.name = gameObject.name.Replace(oldName, targetName);
            }
        }
    }

    [ContextMenu("RenameWithMeshName")]
    public void RenameWithMeshName()
    {
        MeshFilter meshFilter = GetComponent<MeshFilter>();
        if(meshFilter != null)
        {
            Mesh targetMesh = meshFilter.sharedMesh;
            // In play mode the instance mesh from meshFilter.mesh is read instead of the shared
            // asset.
            if(Application.isPlaying)
            {
                targetMesh = meshFilter.mesh;
            }
            if(targetMesh != null)
            {
                gameObject.name = targetMesh.name;
            }
        }
    }

    [ContextMenu("RenameWithTrimDuplicationTrail")]
    public void RenameWithTrimDuplicationTrail()
    {
        string name = gameObject.name;
        // Example: for "Rock (3)", ")" is at 7 and "(" at 5. The text between them, "3", parses,
        // so the name becomes "Rock ", which the final TrimEnd turns into "Rock". "Rock (a)" is
        // kept as it is.
        int lastBracketPosition = name.LastIndexOf(")");
        int leftBracketPosition = -1;
        if (lastBracketPosition != -1)
        {
            leftBracketPosition = name.Substring(0,lastBracketPosition).LastIndexOf("(");
        }
        if (lastBracketPosition != -1 && leftBracketPosition!=-1)
        {
            if(CheckDuplicationIntegerNumber(name.Substring(leftBracketPosition + 1, lastBracketPosition - leftBracketPosition - 1)))
            {
                name = name.Substring(0, leftBracketPosition);
            }
        }
        else if (lastBracketPosition != -1  &&CheckDuplicationIntegerNumber(name.Substring(lastBracketPosition + 1)))
        {
            name= name.Substring(lastBracketPosition);
        }

        this.gameObject.name = name.TrimEnd();
    }

    /// <summary>
    /// int.TryParse accepts surrounding whitespace and a sign, so "( 2 )" and "(-1)" also count as
    /// counters.
    /// </summary>
    static bool CheckDuplicationIntegerNumber(string str)
    {
        return int.TryParse(str, out _);
    }
}
