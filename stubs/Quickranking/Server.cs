// Stand-in for the game's ranking server: it listens on 127.0.0.1 at the port
// given (5080 when none), checks each post's hash with the game's own salt and keeps each installation's best score.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace Quickranking
{
	public class Server
	{
		Dictionary<string, int> best = new Dictionary<string, int>();

		public Server(int port)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(() =>
			{
				while (true)
					Answer(listener.GetContext());
			}) { IsBackground = true }.Start();
		}

		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
			new Server(port);
			Console.WriteLine("Quickranking stand-in on http://127.0.0.1:" + port);
			Thread.Sleep(Timeout.Infinite);
		}

		void Answer(HttpListenerContext context)
		{
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			NameValueCollection form = HttpUtility.ParseQueryString(body);
			string answer = null;
			int score;

			if (context.Request.Headers["hash"] == Aldeno.QuickrankingManager.GenerateHash(Encoding.UTF8.GetBytes(body)) && int.TryParse(form["score"], out score))
			{
				string id = form["installation-id"];
				int position = 1 + best.Count(b => b.Key != id && b.Value > score);

				switch (context.Request.Url.AbsolutePath)
				{
				case "/score/new":
					best[id] = Math.Max(score, best.GetValueOrDefault(id, score));
					answer = position + "/" + best.Count;
					break;
				case "/score/getPosition":
					answer = position.ToString();
					break;
				case "/score/countPlayers":
					answer = best.Count.ToString();
					break;
				}
			}

			context.Response.StatusCode = answer == null ? 403 : 200;
			context.Response.Close(Encoding.UTF8.GetBytes(answer == null ? "Refused" : "-jb-" + answer), true);
		}
	}
}
