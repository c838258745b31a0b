/*
 * Talks to the Scoreoid web service through blocking HTTP POST calls on the caller's thread. Each
 * method builds a form-encoded body with the API key, the game id and the XML response format, and
 * parses the XML reply when it needs an answer. Names pass through EscapeName and every URL
 * through ServiceUrl, so one environment variable can redirect all calls. Network, HTTP and parse
 * failures reach the caller as exceptions. CheckInternet only reads Unity's reachability flag.
 */
using UnityEngine;
using System.Net;
using System.Xml;
using System;
using System.IO;
using System.Net.Security;

public class LeaderBoards
{
    private static string Scoreoid_API_Key = "YOUR_SCOREOID_API_KEY";
    private static string Scoreoid_GameID = "YOUR_SCOREOID_GAME_ID";

    /// <summary>
    /// Percent-encodes the name so that &amp; or = cannot split the form body: "Ann &amp; Bo"
    /// becomes "Ann%20%26%20Bo". A null name sends an empty username.
    /// </summary>
    private static string EscapeName(string name)
    {
        return name == null ? string.Empty : Uri.EscapeDataString(name);
    }

    /// <summary>
    /// When SCOREOID_URL is set (e.g. http://127.0.0.1:5080), the request goes to that address
    /// with the same path; unset, the URL is used as written.
    /// </summary>
    private static string ServiceUrl(string url)
    {
        string root = Environment.GetEnvironmentVariable("SCOREOID_URL");
        // The trailing slash is trimmed before the path is appended, so roots with and without it
        // give the same result. The kept path is /api/createScore for CreateScore and /v1/ plus
        // the method name for the others.
        return string.IsNullOrEmpty(root) ? url : root.TrimEnd('/') + new Uri(url).AbsolutePath;
    }

	/// <summary>
	/// Returns false only when the first error element's text is exactly the duplicate-username
	/// message. Any other error reply still returns true.
	/// </summary>
	public static bool CreatePlayer(string name)
	{	
        // The callback is set on the process-wide ServicePointManager, so it covers every
        // HttpWebRequest in the app. It accepts a certificate only when the platform reports no
        // SSL policy errors.
        ServicePointManager.ServerCertificateValidationCallback = delegate (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        };
        

        string data = "api_key="+ Scoreoid_API_Key+"&game_id="+ Scoreoid_GameID+"&response=XML&username="+EscapeName(name);
        string url = ServiceUrl("https://api.scoreoid.com/v1/createPlayer");
        
        HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
        // With KeepAlive off and HTTP 1.0, each call opens and closes its own connection.
        myHttpWebRequest.KeepAlive = false;
        myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;
			
        myHttpWebRequest.Method = "POST";
        // ASCII covers the escaped name and the key strings. ContentLength must come from this
        // byte count before GetRequestStream opens the body.
        byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(data);
        myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
        myHttpWebRequest.ContentLength = byteArray.Length;
        Stream postStream = myHttpWebRequest.GetRequestStream();
        postStream.Write(byteArray, 0, byteArray.Length);
        postStream.Close();

        // GetResponse blocks until the server replies and throws WebException for HTTP error
        // statuses, so a failed request never reaches LoadXml.
        HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse();
        string new_resp =  new StreamReader(response.GetResponseStream()).ReadToEnd();
        response.Close();
		
        XmlDocument xmlresp = new XmlDocument();
        xmlresp.LoadXml(new_resp);
        XmlNodeList error_msgs = xmlresp.GetElementsByTagName("error");
        if(error_msgs.Count > 0)
        {
            if(error_msgs[0].InnerText.Equals("A player with that username already exists"))
            {
                return false; // A player with that username already exists
            }
        }

        return true;
    }

    public static bool GetPlayer(string name)
    {
        ServicePointManager.ServerCertificateValidationCallback = delegate (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        };


        string data = "api_key=" + Scoreoid_API_Key + "&game_id=" + Scoreoid_GameID + "&response=XML&username="+EscapeName(name);
        string url = ServiceUrl("https://api.scoreoid.com/v1/getPlayer");
        // Writes the target URL to the Unity console on each call.
        UnityEngine.Debug.Log(url);

        HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
        myHttpWebRequest.KeepAlive = false;
        myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

        myHttpWebRequest.Method = "POST";
        byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(data);
        myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
        myHttpWebRequest.ContentLength = byteArray.Length;
        Stream postStream = myHttpWebRequest.GetRequestStream();
        postStream.Write(byteArray, 0, byteArray.Length);
        postStream.Close();

        HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse();
        string new_resp = new StreamReader(response.GetResponseStream()).ReadToEnd();
        response.Close();

        XmlDocument xmlresp = new XmlDocument();
        xmlresp.LoadXml(new_resp);
        XmlNodeList error_msgs = xmlresp.GetElementsByTagName("error");
        // Any error element is treated as not found, and a clean reply returns true.
        if (error_msgs.Count > 0)
        {
            return false;
        }
        return true;
    }
	
	/// <summary>
	/// The score is appended as decimal text, so 250 is sent as score=250.
	/// </summary>
	public static void CreateScore(string name, int score)
	{
        ServicePointManager.ServerCertificateValidationCallback = delegate (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        };

        string data = "api_key=" + Scoreoid_API_Key + "&game_id=" + Scoreoid_GameID + "&response=XML&username="+EscapeName(name)+"&score="+score;
        string url = ServiceUrl("https://www.scoreoid.com/api/createScore");			
		
        HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
        myHttpWebRequest.KeepAlive = false;
        myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;
			
        myHttpWebRequest.Method = "POST";
        byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(data);
        myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
        myHttpWebRequest.ContentLength = byteArray.Length;
        Stream postStream = myHttpWebRequest.GetRequestStream();
        postStream.Write(byteArray, 0, byteArray.Length);
        postStream.Close();
			
        // The response is closed unread. Network failures throw a WebException to the caller.
        HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse();
        response.Close();
    }
	
	/// <summary>
	/// Same request shape as CreateScore but sent to incrementScore. The reply body is discarded,
	/// so only network and HTTP-status failures reach the caller.
	/// </summary>
	public static void IncrementScore(string name, int score)
	{
        ServicePointManager.ServerCertificateValidationCallback = delegate (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        };

        string data = "api_key=" + Scoreoid_API_Key + "&game_id=" + Scoreoid_GameID + "&response=XML&username="+EscapeName(name)+"&score="+score;
        string url = ServiceUrl("https://api.scoreoid.com/v1/incrementScore");

        HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
        myHttpWebRequest.KeepAlive = false;
        myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;
			
        myHttpWebRequest.Method = "POST";
        byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(data);
        myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
        myHttpWebRequest.ContentLength = byteArray.Length;
        Stream postStream = myHttpWebRequest.GetRequestStream();
        postStream.Write(byteArray, 0, byteArray.Length);
        postStream.Close();

        HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse();
        response.Close();
    }

/// <summary>
/// Returns the first best_score element as an int, or 0 when the reply holds none. Empty or
/// non-numeric text throws FormatException, and values outside int range throw OverflowException.
/// </summary>
public static int GetBestScore()
	{
	ServicePointManager.ServerCertificateValidationCallback = delegate (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			return sslPolicyErrors == SslPolicyErrors.None;
		};

		// No username is sent, so the query covers the whole game.
		string data = "api_key=" + Scoreoid_API_Key + "&game_id=" + Scoreoid_GameID + "&response=XML&field=best_score";
		string url = ServiceUrl("https://api.scoreoid.com/v1/getGameTop");

		HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
		myHttpWebRequest.KeepAlive = false;
		myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

		myHttpWebRequest.Method = "POST";
		byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(data);
		myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
		myHttpWebRequest.ContentLength = byteArray.Length;
		Stream postStream = myHttpWebRequest.GetRequestStream();
		postStream.Write(byteArray, 0, byteArray.Length);
		postStream.Close();

		HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse();
        string new_resp = new StreamReader(response.GetResponseStream()).ReadToEnd();
        response.Close();

        XmlDocument xmlresp = new XmlDocument();
        xmlresp.LoadXml(new_resp);
        XmlNodeList bestscore = xmlresp.GetElementsByTagName("best_score");
        if (bestscore.Count > 0)
        {
            return Convert.ToInt32(bestscore[0].InnerText);
        }
        return 0;
    }

    /// <summary>
    /// True only for LAN reachability, meaning Wi-Fi or wired. A carrier data connection, or none
    /// at all, returns false.
    /// </summary>
    public static bool CheckInternet()
    {
	    if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
	    {
		    return true; // wifi connection available
	    }
	
	    return false;
    }
}
