using UnityEngine;

/// <summary>
/// Factory class for creating and tracking the motion vector material.
/// </summary>
public class MotionVectorMaterialFactory
{
    private static Shader m_motionVectorShader;

    public static Shader MotionVectorShader
    {
        get
        {
            // Unity's null check also treats a destroyed shader as missing, so it is looked up
            // again. A successful lookup is cached.
            if (!m_motionVectorShader)
            {
                m_motionVectorShader = Shader.Find("Hidden/Motion Vectors");
            }

            return m_motionVectorShader;
        }
    }

    /// <summary>
    /// Creates a new motion vector material.
    /// </summary>
    /// <returns>A material with the motion vector shader.</returns>
    public static Material NewMaterial()
    {
        // Each call creates a new Material that the caller owns.
        Material material = new Material(MotionVectorShader);
        return material;
    }
}
