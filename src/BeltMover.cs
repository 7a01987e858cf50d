using UnityEngine;

/// <summary>
/// A tank belt, moved by scrolling its texture.
/// </summary>
public class BeltMover : MonoBehaviour
{
    public float speed;

    public void FreshSpeed(float speed)
    {
        this.speed = speed;
        Material material = GetComponent<Renderer>().material;
        material.mainTextureOffset = new Vector2(material.mainTextureOffset.x, material.mainTextureOffset.y + speed * Time.deltaTime);
    }
}
