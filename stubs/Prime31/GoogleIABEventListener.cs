// Stand-in for Prime31's GoogleIABEventListener and Utils (namespace Prime31): the listener is only
// added as a component by the game; Utils.logObject writes an object to the log as JSON.
using Newtonsoft.Json;
using UnityEngine;

namespace Prime31
{
    public class GoogleIABEventListener : MonoBehaviour
    {
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(JsonConvert.SerializeObject(obj, Formatting.Indented));
        }
    }
}
