/*
 * Implements IWebView with every method left empty, so calls on a WebViewNull change nothing and
 * return nothing.
 */
using UnityEngine;

namespace Valtatra.WebView
{
	public class WebViewNull : IWebView
	{
		public WebViewNull()
		{
		}

		public void Init(
			string name)
		{}

		public void Term()
		{}

		public void SetMargins(
			int left,
			int top,
			int right,
			int bottom)
		{}

		public void SetVisibility(
			bool state)
		{}

		public void LoadURL(
			string url)
		{}

		public void EvaluateJS(
			string js)
		{}
	}
}
