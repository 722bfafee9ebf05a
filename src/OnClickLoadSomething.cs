using UnityEngine;


/// <summary>
/// This component loads a scene or opens a web address on click.
/// </summary>
public class OnClickLoadSomething : MonoBehaviour
{
    public enum ResourceTypeOption : byte
    {
        Scene, Web
    }

    public ResourceTypeOption ResourceTypeToLoad;

    public string ResourceToLoad;

    /// <summary>
    /// ResourceToLoad is read as a scene name for Scene and as a URL for Web.
    /// </summary>
    public void OnClick()
    {
        switch (this.ResourceTypeToLoad)
        {
            case ResourceTypeOption.Scene:
                Application.LoadLevel(this.ResourceToLoad);
                break;

            case ResourceTypeOption.Web:
                Application.OpenURL(this.ResourceToLoad);
                break;
        }
    }

    
}
