// Stand-in for the door terminal: one HTTP/1.1 request read from a connection (request line,
// headers, a Content-Length body), its form or multipart fields, and the reply written back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace Terminal
{
    public class HttpPart
    {
        public string Name;
        public byte[] Data;
    }

    internal class HttpExchange
    {
        public string Method;
        public string Path;
        public Dictionary<string, string> Query = new Dictionary<string, string>();
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];

        readonly NetworkStream stream;

        public HttpExchange(NetworkStream stream)
        {
            this.stream = stream;
            var head = ReadHead();
            var lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
            var requestLine = lines[0].Split(' ');
            Method = requestLine[0];
            var target = requestLine[1].Split(new[] { '?' }, 2);
            Path = target[0];
            if (target.Length > 1) Query = ParseForm(target[1]);
            foreach (var line in lines.Skip(1).Where(l => l.Contains(":")))
            {
                int colon = line.IndexOf(':');
                Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string length;
            if (Headers.TryGetValue("Content-Length", out length))
                Body = ReadExactly(int.Parse(length));
        }

        string ReadHead()
        {
            var head = new List<byte>();
            while (head.Count < 4 || !(head[head.Count - 4] == '\r' && head[head.Count - 3] == '\n' && head[head.Count - 2] == '\r' && head[head.Count - 1] == '\n'))
            {
                int b = stream.ReadByte();
                if (b < 0) throw new IOException("Connection closed inside the request head");
                head.Add((byte)b);
            }
            return Encoding.ASCII.GetString(head.ToArray(), 0, head.Count - 4);
        }

        byte[] ReadExactly(int count)
        {
            var data = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(data, done, count - done);
                if (n <= 0) throw new IOException("Connection closed inside the request body");
                done += n;
            }
            return data;
        }

        /// <summary>
        /// Fields of a query string or of an application/x-www-form-urlencoded body.
        /// </summary>
        public static Dictionary<string, string> ParseForm(string form)
        {
            var fields = new Dictionary<string, string>();
            foreach (var pair in form.Split('&').Where(p => p.Trim().Length > 0))
            {
                var kv = pair.Split(new[] { '=' }, 2);
                fields[Decode(kv[0]).Trim()] = kv.Length > 1 ? Decode(kv[1]).Trim() : "";
            }
            return fields;
        }

        static string Decode(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        /// <summary>
        /// The parts of a multipart/form-data body with the boundary of its Content-Type. Line
        /// breaks may be CR LF or LF alone; a part without a Content-Disposition name (such as the
        /// Content-Type line the program sends first in DDA and WAV uploads) is left out.
        /// </summary>
        public List<HttpPart> Parts()
        {
            var parts = new List<HttpPart>();
            var contentType = Headers.ContainsKey("Content-Type") ? Headers["Content-Type"] : "";
            int at = contentType.IndexOf("boundary=", StringComparison.Ordinal);
            if (at < 0) return parts;
            var delimiter = Encoding.ASCII.GetBytes("--" + contentType.Substring(at + "boundary=".Length).Trim());

            var starts = new List<int>();
            for (int i = IndexOf(Body, delimiter, 0); i >= 0; i = IndexOf(Body, delimiter, i + delimiter.Length))
                starts.Add(i);

            for (int k = 0; k + 1 < starts.Count; k++)
            {
                int pos = Array.IndexOf(Body, (byte)'\n', starts[k]) + 1;
                int end = starts[k + 1];
                string name = null;
                while (pos > 0 && pos < end)
                {
                    int eol = Array.IndexOf(Body, (byte)'\n', pos);
                    if (eol < 0 || eol >= end) { pos = end; break; }
                    var line = Encoding.ASCII.GetString(Body, pos, eol - pos).TrimEnd('\r');
                    pos = eol + 1;
                    if (line.Length == 0) break;
                    int n = line.IndexOf("name=\"", StringComparison.Ordinal);
                    if (line.StartsWith("Content-Disposition", StringComparison.OrdinalIgnoreCase) && n >= 0)
                        name = line.Substring(n + 6, line.IndexOf('"', n + 6) - n - 6);
                }
                if (name == null) continue;
                // The line break before the next delimiter belongs to the delimiter.
                if (end > pos && Body[end - 1] == '\n') end--;
                if (end > pos && Body[end - 1] == '\r') end--;
                var data = new byte[Math.Max(0, end - pos)];
                Array.Copy(Body, pos, data, 0, data.Length);
                parts.Add(new HttpPart { Name = name, Data = data });
            }
            return parts;
        }

        static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        public void Reply(int status, string reason, string contentType, byte[] body)
        {
            var head = "HTTP/1.1 " + status + " " + reason + "\r\n"
                + "Content-Type: " + contentType + "\r\n"
                + "Content-Length: " + body.Length + "\r\n"
                + "Connection: close\r\n\r\n";
            var bytes = Encoding.ASCII.GetBytes(head);
            stream.Write(bytes, 0, bytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }
    }
}
