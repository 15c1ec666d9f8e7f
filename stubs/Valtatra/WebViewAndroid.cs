// Stand-in for the Android web view plugin behind src/Valtatra/WebView (IWebView, WebViewAndroid).
// No web view can be shown here: the view keeps the page and the state it was given and draws nothing.
namespace Valtatra.WebView
{
    public interface IWebView
    {
        void Init(string name);
        void Term();
        void SetMargins(int left, int top, int right, int bottom);
        void SetVisibility(bool state);
        void LoadURL(string url);
        void EvaluateJS(string js);
    }

    public class WebViewAndroid : IWebView
    {
        public string Url { get; private set; }
        public bool Visible { get; private set; }

        public void Init(string name) { }
        public void Term() { Url = null; Visible = false; }
        public void SetMargins(int left, int top, int right, int bottom) { }
        public void SetVisibility(bool state) { Visible = state; }
        public void LoadURL(string url) { Url = url; }
        public void EvaluateJS(string js) { }
    }
}
