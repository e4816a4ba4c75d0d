// Stand-in for the game's chat service (the server that carries chat messages between players).
// There is no outside server: a channel is a file in Directory, so every player on this machine
// (each Play process, or a test) that publishes to a channel reaches all others reading it.
// A reader gets the messages published after it subscribed, its own included, in order.
using System;
using System.Collections.Generic;
using System.IO;

namespace Chat
{
    public static class ChatServer
    {
        /// <summary>Host: the folder the channels are kept in.</summary>
        public static string Directory = Path.Combine(Path.GetTempPath(), "SkyForceChat");

        static string PathOf(string channel)
        {
            System.IO.Directory.CreateDirectory(Directory);
            return Path.Combine(Directory, channel + ".log");
        }

        /// <summary>Where a new reader of the channel starts: after what is there now.</summary>
        public static long Subscribe(string channel)
        {
            var file = new FileInfo(PathOf(channel));
            return file.Exists ? file.Length : 0;
        }

        public static void Publish(string channel, string sender, string message)
        {
            File.AppendAllText(PathOf(channel), Uri.EscapeDataString(sender) + "\t" + Uri.EscapeDataString(message) + "\n");
        }

        /// <summary>The (sender, message) pairs published since position, which moves past them.</summary>
        public static List<KeyValuePair<string, string>> GetMessages(string channel, ref long position)
        {
            var result = new List<KeyValuePair<string, string>>();
            var path = PathOf(channel);
            if (!File.Exists(path)) return result;
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = position;
                var reader = new StreamReader(stream);
                string rest = reader.ReadToEnd();
                int end = rest.LastIndexOf('\n');
                if (end < 0) return result;
                foreach (var line in rest.Substring(0, end).Split('\n'))
                {
                    var parts = line.Split('\t');
                    result.Add(new KeyValuePair<string, string>(Uri.UnescapeDataString(parts[0]), Uri.UnescapeDataString(parts[1])));
                }
                position += System.Text.Encoding.UTF8.GetByteCount(rest.Substring(0, end + 1));
            }
            return result;
        }
    }
}
