// A small local replacement for the hosted leaderboard service that src/LeaderBoards.cs calls.
// It listens on 127.0.0.1 only, answers the five form posts LeaderBoards makes, at the same paths,
// in the XML shapes it reads, and keeps players and scores in memory until it is stopped.
// Run: dotnet run --project stubs/scoreoid -- 5080   (then set SCOREOID_URL=http://127.0.0.1:5080)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace LocalLeaderboard
{
    /// <summary>
    /// Requests are handled one at a time on a single background thread, which is the only code
    /// touching the scores dictionary after Start returns.
    /// </summary>
    public static class ScoreServer
    {
        /// <summary>Starts serving on http://127.0.0.1:port/ with an empty board; Dispose stops it.</summary>
        public static IDisposable Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Dictionary<string, int> scores = new Dictionary<string, int>();
            Thread thread = new Thread(() => Serve(listener, scores));
            thread.IsBackground = true;
            thread.Start();
            // The listener itself is the handle: disposing it closes it, GetContext then throws in
            // Serve, and the thread returns.
            return listener;
        }

        static void Serve(HttpListener listener, Dictionary<string, int> scores)
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; } // the listener was stopped
                try
                {
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // Only the path picks the method; the query string is ignored and the form
                    // comes from the body whatever the HTTP verb.
                    string reply = Answer(context.Request.Url.AbsolutePath, ReadForm(body), scores);
                    // Answer gives null only for an unknown path, which becomes a 404 with an
                    // error element; error replies for known paths still go out with the default
                    // status.
                    if (reply == null)
                    {
                        context.Response.StatusCode = 404;
                        reply = "<error>Unknown method</error>";
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + reply);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception e)
                {
                    Console.WriteLine("Leaderboard request failed: " + e.Message);
                    // Abort drops the connection so the client sees a failure rather than a
                    // partial reply, and the loop goes on to the next request.
                    context.Response.Abort();
                }
            }
        }

        // Each player's score is the best score posted for them (createScore) plus any increments.
        static string Answer(string path, Dictionary<string, string> form, Dictionary<string, int> scores)
        {
            string name;
            form.TryGetValue("username", out name);
            // A missing username reads as the empty string, which createPlayer and both score
            // methods reject and getPlayer reports as not found, since no player with an empty
            // name can be stored.
            name = name ?? string.Empty;
            string scoreText;
            int score;
            form.TryGetValue("score", out scoreText);
            // A missing or non-numeric score leaves hasScore false; only the two score methods
            // check it.
            bool hasScore = int.TryParse(scoreText, out score);
            switch (path)
            {
                case "/v1/createPlayer":
                    if (name.Length == 0) return "<error>A username is required</error>";
                    if (scores.ContainsKey(name)) return "<error>A player with that username already exists</error>";
                    scores[name] = 0;
                    return "<success>The player has been created</success>";
                case "/v1/getPlayer":
                    if (!scores.ContainsKey(name)) return "<error>Player not found</error>";
                    return "<player><username>" + SecurityElement.Escape(name) + "</username><best_score>"
                        + scores[name] + "</best_score></player>";
                case "/api/createScore":
                case "/v1/incrementScore":
                    if (name.Length == 0 || !hasScore) return "<error>A username and a numeric score are required</error>";
                    int old;
                    // An unknown player reads as 0 and is created by this write. Example: with 40
                    // stored, createScore 30 keeps 40 while incrementScore 30 gives 70.
                    scores.TryGetValue(name, out old);
                    scores[name] = path == "/api/createScore" ? Math.Max(old, score) : old + score;
                    return "<success>The score has been saved</success>";
                case "/v1/getGameTop":
                    string field;
                    form.TryGetValue("field", out field);
                    if (field != "best_score") return "<error>Unknown field</error>";
                    int best = 0;
                    // Starting from 0, an empty board or one holding only negative totals reports
                    // 0.
                    foreach (int s in scores.Values) best = Math.Max(best, s);
                    return "<best_score>" + best + "</best_score>";
            }
            return null;
        }

        /// <summary>
        /// Pairs split on '&amp;' and the first '='; '+' becomes a space before percent-decoding,
        /// so an encoded %2B stays a plus. A pair without '=' gets an empty value and a repeated
        /// key keeps its last value. Example: "username=a+b&amp;score=5" gives username "a b" and
        /// score "5".
        /// </summary>
        static Dictionary<string, string> ReadForm(string body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
                form[Uri.UnescapeDataString(key.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
            return form;
        }

        static void Main(string[] args)
        {
            // A port argument that is not a number makes int.Parse throw.
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            Start(port);
            Console.WriteLine("Leaderboard server listening on http://127.0.0.1:" + port + "/");
            // The serving thread is a background thread, so Main must block to keep the process
            // alive.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
