// Stands in for Unity's engine, which is not rebuilt here: src/ uses only MonoBehaviour as a base class.
namespace UnityEngine
{
    /// <summary>
    /// Plain stand-in for the base class of Unity components.
    /// </summary>
    public class MonoBehaviour
    {
    }
}
