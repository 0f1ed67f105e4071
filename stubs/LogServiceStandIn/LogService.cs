// A stand-in for the remote log service, for tests and tries; it only records what it is sent.
using System;
using System.IO;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;

namespace LogServiceStandIn
{
    /// <summary>
    /// Takes POST /api/WSMain/Logger with the message as a JSON string, writes one line per entry
    /// (nivel, estabelecimentoUID, servidor, message, tab-separated) and answers 200.
    /// </summary>
    public class LogService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string outputFile;

        public LogService(int port, string outputFile)
        {
            this.outputFile = outputFile;
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }

                HttpListenerRequest request = context.Request;
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/api/WSMain/Logger")
                {
                    string message = JsonSerializer.Deserialize<string>(new StreamReader(request.InputStream).ReadToEnd());
                    string line = string.Join("\t", request.QueryString["nivel"], request.QueryString["estabelecimentoUID"],
                        request.QueryString["servidor"], message.Replace("\r\n", " ").Replace('\n', ' '));
                    Console.WriteLine(line);
                    File.AppendAllText(outputFile, line + Environment.NewLine);
                }
                else
                    context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
