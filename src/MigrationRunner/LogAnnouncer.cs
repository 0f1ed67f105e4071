/*
 * Reports FluentMigrator progress for one establishment: errors and headings are echoed to the
 * console, written to NLog and posted to an HTTP logging endpoint, tagged with the establishment
 * UID and machine name. Say, Sql and Write output is dropped.
 */
using QuabeLor.DataAccess;
using FluentMigrator.Model;
using FluentMigrator.Runner;
using FluentMigrator.Runner.Announcers;
using System;
using System.Data.Common;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

using Newtonsoft.Json;

namespace MigrationRunner
{
    public class LogAnnouncer : Announcer
    {
        NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
        private string EUID = "";

        public LogAnnouncer(String eUID)
        {
            EUID = eUID;
        }

        public void SendMessage(string message, bool error)
        {
            Console.WriteLine(message);
            // The level is sent as the nivel query parameter: 6 for errors and 2 otherwise.
            int nivel = error ? 6 : 2;
            if (error)
                Log.Fatal(message);
            else
                Log.Debug(message);

            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // The endpoint comes from the MIGRATIONRUNNER_LOG_ADDRESS environment
                    // variable, with a built-in default when the variable is unset.
                    client.BaseAddress = new Uri(Environment.GetEnvironmentVariable("MIGRATIONRUNNER_LOG_ADDRESS") ?? "https://updates.example/");

                    client.Timeout = new TimeSpan(0, 0, 5);

                    var path = String.Format("/api/WSMain/Logger?estabelecimentoUID={0}&tipo={1}&nivel={2}&servidor={3}", EUID, "MigrationRunner", nivel, Environment.MachineName);
                    // The message is serialized as a JSON string, so it is sent quoted and
                    // escaped.
                    var request = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");

                    // Blocks until the post completes or the five-second timeout expires.
                    HttpResponseMessage response = client.PostAsync(path, request).Result;
                    response.EnsureSuccessStatusCode();
                }
            }
            catch (Exception ex)
            {
                // A failed post is only logged, so logging problems never interrupt the migration.
                Log.Error(ex);
            }
        }

        public override void Error(Exception exception)
        {
            SendMessage(exception.ToString(), true);
        }

        public override void Heading(string message)
        {
            SendMessage(message, false);
        }

        /// <summary>
        /// Say, Sql and Write have empty bodies, so routine messages and SQL text are not reported.
        /// </summary>
        public override void Say(string message)
        {
        }

        public override void Sql(string sql)
        {
        }

        public override void Error(string message)
        {
            SendMessage(message, true);
        }

        public override void Write(string message, bool escaped)
        {
        }
    }
}
