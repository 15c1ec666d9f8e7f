/*
 * Callbacks for a web view's load start, finish and failure, each given the URL.
 */
using UnityEngine;

namespace Valtatra.WebView
{
    public interface IWebViewCallback
    {
        void onLoadStart(string url);
        void onLoadFinish(string url);
        void onLoadFail(string url);

    }
}
