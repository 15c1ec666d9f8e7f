// Stand-in for the parts of Facebook's Unity SDK example (Facebook.Unity.Example: MenuBase, LogView,
// Constants) that the example menus under src/Facebook/Unity/Example build on. OnGUI draws nothing
// here, so no button is ever pressed; a result is shown through Status and the log.
using UnityEngine;

namespace Facebook.Unity.Example
{
    public static class Constants
    {
        public static bool IsMobile
        {
            get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }
        }
    }

    public static class LogView
    {
        public static void AddLog(string log)
        {
            Debug.Log(log);
        }
    }

    public abstract class MenuBase : MonoBehaviour
    {
        protected string Status { get; set; }

        protected abstract void GetGui();

        protected void OnGUI()
        {
            GetGui();
        }

        protected bool Button(string label)
        {
            return false;
        }

        protected void HandleResult(IResult result)
        {
            if (result == null)
            {
                Status = "Null Response";
                return;
            }
            Status = !string.IsNullOrEmpty(result.Error) ? "Error" : result.Cancelled ? "Cancelled" : "Success";
            LogView.AddLog(Status + ": " + (result.Error ?? result.RawResult));
        }
    }
}
