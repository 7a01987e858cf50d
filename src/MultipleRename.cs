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
            if (!gameObject.name.EndsWith(targetName))
            {
                gameObject.name = gameObject.name + targetName;
            }
        }
        else
        {
            // Any '*' in oldName replaces the whole name. Otherwise every occurrence of oldName is
            // replaced.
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
            if(Application.isPlaying)
            {
                // In play mode the instance mesh is used. Reading .mesh creates a per-object copy
                // whose name can differ from the shared asset.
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
        int lastBoradkeyPosition = name.LastIndexOf(")");
        int leftBoradkeyPosition = -1;
        if (lastBoradkeyPosition != -1)
        {
            leftBoradkeyPosition = name.Substring(0,lastBoradkeyPosition).LastIndexOf("(");
        }
        if (lastBoradkeyPosition != -1 && leftBoradkeyPosition!=-1)
        {
            // The text between the last '(' and the last ')' must parse as an integer. Anything
            // after ')' is dropped together with the marker.
            if(CheckDuplicationIntegerNumber(name.Substring(leftBoradkeyPosition + 1, lastBoradkeyPosition - leftBoradkeyPosition - 1)))
            {
                name = name.Substring(0, leftBoradkeyPosition);
            }
        }
        else if (lastBoradkeyPosition != -1  &&CheckDuplicationIntegerNumber(name.Substring(lastBoradkeyPosition + 1)))
        {
            // With no '(', this keeps the text starting at ')' when what follows parses as an int.
            name= name.Substring(lastBoradkeyPosition);
        }

        this.gameObject.name = name.TrimEnd();
    }

    static bool CheckDuplicationIntegerNumber(string str)
    {
        int integerNumber = 0;
        return int.TryParse(str,out integerNumber);
    }
}
