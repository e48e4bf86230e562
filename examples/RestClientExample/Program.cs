/*
 * Exercises the REST client against a server from the command line. It logs in, prints the current
 * user, starts a scan session under a new id, uploads the file as the attachment of content1, and
 * finishes the session with that one content. It then reads the session back to print its state
 * and attachments, and lists the connectors and the imaging-service files. Without a FILE argument
 * it writes a one-line text file in the temp folder and uploads that. It returns 1 when there are
 * fewer than three arguments, else 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Renvoria.WebScan.Model;
using Renvoria.WebScan.RestClient;

namespace RestClientExample
{
    /// <summary>
    /// Usage: RestClientExample URL USER PASSWORD [FILE]. Logs in, runs one scan session with an
    /// uploaded file, then lists the connectors and the imaging-service files.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("Usage: RestClientExample URL USER PASSWORD [FILE]");
                return 1;
            }
            string file = args.Length > 3 ? args[3] : Path.Combine(Path.GetTempPath(), "page1.txt");
            if (args.Length < 4)
            {
                File.WriteAllText(file, "A scanned page.");
            }

            // The constructor is given user, password and URL, so the command-line order URL USER
            // PASSWORD is rearranged here.
            var client = new ApiClient(args[1], args[2], args[0]);
            client.Login();
            Console.WriteLine("Current user: " + client.CurrentUser.UserName);

            var session = client.Scan.StartSession(Guid.NewGuid().ToString("N"));
            Console.WriteLine("Started session " + session.Id + " (" + session.State + ")");
            client.Attachment.Upload(session.Id, "content1", file);
            client.Scan.FinishSession(session.Id, new List<Content> { new Content { Id = "content1", Name = "Example", SessionId = session.Id } });

            session = client.Scan.GetSession(session.Id);
            Console.WriteLine("Session " + session.Id + ": " + session.State);
            foreach (var attachment in session.Attachments)
            {
                Console.WriteLine("  attachment " + attachment.Name + " (" + attachment.MIME + ") of content " + attachment.ContentId);
            }

            foreach (var connector in client.Connector.GetAll())
            {
                Console.WriteLine("Connector " + connector.Id + ": " + connector.Name);
            }
            foreach (var info in client.ImagingService.GetFileList())
            {
                Console.WriteLine("Imaging file " + info.Name + ", modified " + info.LastModifiedDate);
            }
            return 0;
        }
    }
}
