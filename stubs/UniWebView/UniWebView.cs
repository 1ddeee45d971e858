// Stand-in for the UniWebView plugin (an in-game web page), written for this project from the game's calls.
// There is no web view here: a page is never fetched or drawn, Load and Show only record the request, and no
// event is raised by the stand-in itself.
using System.Collections.Generic;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
	public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);

	public event LoadCompleteDelegate OnLoadComplete;
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;
	public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;

	public string url;
	public bool zoomEnable;

	private bool useWideViewPort;
	private bool toolBarHidden;
	private bool shown;

	public void SetUseWideViewPort(bool use)
	{
		useWideViewPort = use;
	}

	// Would start loading url; nothing is fetched here.
	public void Load()
	{
	}

	public void HideToolBar(bool animate)
	{
		toolBarHidden = true;
	}

	public void Show()
	{
		shown = true;
	}

	public void Hide()
	{
		shown = false;
	}

	// Would run the script in the page; there is no page, so no result comes back.
	public void EvaluatingJavaScript(string javaScript)
	{
	}
}

// A message the page sends with a "uniwebview://path?key=value&..." link.
public struct UniWebViewMessage
{
	private readonly string _rawMessage;
	private readonly string _path;
	private readonly Dictionary<string, string> _args;

	public UniWebViewMessage(string rawMessage)
	{
		_rawMessage = rawMessage;
		_args = new Dictionary<string, string>();
		string rest = rawMessage ?? string.Empty;
		int scheme = rest.IndexOf("://");
		if (scheme >= 0) rest = rest.Substring(scheme + 3);
		int query = rest.IndexOf('?');
		_path = System.Uri.UnescapeDataString(query >= 0 ? rest.Substring(0, query) : rest);
		if (query >= 0)
		{
			foreach (string pair in rest.Substring(query + 1).Split('&'))
			{
				if (pair.Length == 0) continue;
				int eq = pair.IndexOf('=');
				string key = System.Uri.UnescapeDataString(eq >= 0 ? pair.Substring(0, eq) : pair);
				string value = eq >= 0 ? System.Uri.UnescapeDataString(pair.Substring(eq + 1)) : string.Empty;
				_args[key] = value;
			}
		}
	}

	public string rawMessage { get { return _rawMessage; } }
	public string path { get { return _path; } }
	public Dictionary<string, string> args { get { return _args; } }
}

public class UniWebViewEdgeInsets
{
	public int top;
	public int left;
	public int bottom;
	public int right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}
}

public enum UniWebViewOrientation
{
	Portrait,
	LandScape
}
