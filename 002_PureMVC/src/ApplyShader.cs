/*
 * On start, gives each shared material of the renderer the shader that Shader.Find returns for its
 * current shader name, after first collecting all the names.
 */
using UnityEngine;

public class ApplyShader : MonoBehaviour
{
    Material[] thisMaterial;
    string[] shaders;
    void Start()
    {
        thisMaterial = renderer.sharedMaterials;
        shaders = new string[thisMaterial.Length];
        for (int i = 0; i < thisMaterial.Length; i++)
        {
            shaders[i] = thisMaterial[i].shader.name;
        }
        for (int i = 0; i < thisMaterial.Length; i++)
        {
            thisMaterial[i].shader = Shader.Find(shaders[i]);
        }
    }
}
