// Stand-in for the Facebook SDK (sign-in), a plain replacement with no network: Login signs in a local
// profile, API answers the asked fields of that profile as JSON, and Feed keeps each post.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Facebook;
using UnityEngine;

namespace Facebook
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isGameShown);

	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod
	{
		GET,
		POST
	}

	public class Post
	{
		public string To, Link, LinkName, LinkCaption, LinkDescription, Picture;
	}
}

namespace Facebook.MiniJSON
{
	/// <summary>Hands on to System.Text.Json; objects become Dictionary&lt;string, object&gt;.</summary>
	public static class Json
	{
		public static object Deserialize(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement);
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? l : (object)e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}

public class FBResult
{
	public string Error;
	public string Text;

	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}
}

public static class FB
{
	/// <summary>The local profile that Login signs in.</summary>
	public static readonly Dictionary<string, string> Profile = new Dictionary<string, string> { { "id", "100001" }, { "first_name", "Player" } };

	public static readonly List<Post> Posts = new List<Post>();

	public static bool IsLoggedIn { get; private set; }

	[ModuleInitializer]
	internal static void Register()
	{
		Host.Resetting += () =>
		{
			IsLoggedIn = false;
			Posts.Clear();
		};
	}

	/// <summary>
	/// onHideUnity is never called, and onInitComplete runs at once with no SDK set up.
	/// </summary>
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
	{
		onInitComplete();
	}

	/// <summary>
	/// The scope is ignored: no permission dialog is shown, and the profile signs in at once with a
	/// fixed token.
	/// </summary>
	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		callback(new FBResult("{\"access_token\":\"local\"}"));
	}

	public static void Logout()
	{
		IsLoggedIn = false;
	}

	/// <summary>Answers "/me?fields=a,b" with those fields of the profile.</summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback)
	{
		// The HTTP method is ignored and nothing goes over the network; unlike the Graph API, the
		// answer comes only from Profile.
		if (!IsLoggedIn)
		{
			callback(new FBResult(null, "not logged in"));
			return;
		}
		string[] fields = query.Contains("fields=") ? query.Substring(query.IndexOf("fields=") + 7).Split(',') : Profile.Keys.ToArray();
		callback(new FBResult(JsonSerializer.Serialize(fields.Where(Profile.ContainsKey).ToDictionary(f => f, f => Profile[f]))));
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "",
		string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", FacebookDelegate callback = null)
	{
		if (!IsLoggedIn)
		{
			callback?.Invoke(new FBResult(null, "not logged in"));
			return;
		}
		Posts.Add(new Post { To = toId, Link = link, LinkName = linkName, LinkCaption = linkCaption, LinkDescription = linkDescription, Picture = picture });
		callback?.Invoke(new FBResult("{\"id\":\"" + toId + "_" + Posts.Count + "\"}"));
	}
}
