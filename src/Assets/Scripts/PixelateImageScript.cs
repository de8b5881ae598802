/*
 * Sends each rendered camera image through effectMaterial, in edit mode as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PixelateImageScript : MonoBehaviour
{

    public Material effectMaterial;

    void OnRenderImage(RenderTexture src, RenderTexture dst)
    {
        Graphics.Blit(src, dst, effectMaterial);
    }
}
