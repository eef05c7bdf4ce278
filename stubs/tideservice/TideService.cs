// A stand-in for the online tide service that the program asks for its graphs and tables, which
// can't be reached from here. It listens on 127.0.0.1 at the port given on its command line, and
// the program reaches it through http_proxy, so it answers whatever host a request names.
// GET /tide/tideshow.cgi?type=graph|table|png;...;site=%XX... answers with a page holding the
// graph's address, a table of high and low tides, or the graph itself; anything else is 404.
// Its numbers are a stand-in's, not real predictions: each site's heights come from five harmonic
// constituents at their standard speeds, with a mean level, amplitudes and phases made up here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class TideService {
	class Site {
		public string Name;
		public double Lat, Lon, Mean;
		// Meters and degrees, in the order of Speeds.
		public double[] Amplitudes, Phases;
	}

	// M2, S2, N2, K1 and O1, in degrees per hour.
	static readonly double[] Speeds = { 28.9841042, 30.0, 28.4397295, 15.0410686, 13.9430356 };
	static readonly DateTime Epoch = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
	static readonly Site[] Sites = {
		new Site { Name = "Santa Barbara, California", Lat = 34.4033, Lon = -119.6917, Mean = 0.85,
			Amplitudes = new[] { 0.50, 0.20, 0.11, 0.35, 0.22 }, Phases = new[] { 160.0, 160, 150, 215, 200 } },
		new Site { Name = "Sydney, Fort Denison, New South Wales", Lat = -33.8550, Lon = 151.2258, Mean = 0.92,
			Amplitudes = new[] { 0.50, 0.12, 0.11, 0.14, 0.09 }, Phases = new[] { 250.0, 270, 230, 20, 350 } },
		new Site { Name = "Brest, France", Lat = 48.3829, Lon = -4.4950, Mean = 4.10,
			Amplitudes = new[] { 2.05, 0.75, 0.40, 0.07, 0.07 }, Phases = new[] { 140.0, 180, 120, 75, 330 } },
		new Site { Name = "Yokohama, Japan", Lat = 35.4500, Lon = 139.6500, Mean = 1.05,
			Amplitudes = new[] { 0.48, 0.23, 0.09, 0.24, 0.19 }, Phases = new[] { 160.0, 190, 145, 185, 165 } },
		new Site { Name = "Honolulu, Hawaii", Lat = 21.3067, Lon = -157.8670, Mean = 0.33,
			Amplitudes = new[] { 0.17, 0.05, 0.03, 0.15, 0.08 }, Phases = new[] { 110.0, 115, 100, 235, 220 } },
	};

	static void Main(string[] args) {
		TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0], Invariant));
		listener.Start();
		while (true) {
			using (TcpClient client = listener.AcceptTcpClient()) {
				try {
					Serve(client.GetStream());
				} catch (Exception e) {
					Console.Error.WriteLine(e.Message);
				}
			}
		}
	}

	static void Serve(NetworkStream stream) {
		StreamReader reader = new StreamReader(stream, Encoding.ASCII);
		string line = reader.ReadLine();
		if (line == null) return;
		string[] request = line.Split(' ');
		while (!string.IsNullOrEmpty(reader.ReadLine())) {
		}
		// The target is a whole address when it comes through a proxy, else a path.
		string target = request.Length > 1 ? request[1] : "/";
		int query = target.IndexOf('?');
		Uri uri = new Uri(new Uri("http://localhost/"), query < 0 ? target : target.Substring(0, query));
		Dictionary<string, string> fields = new Dictionary<string, string>();
		if (query >= 0)
			foreach (string field in target.Substring(query + 1).Split(';', '&')) {
				int equals = field.IndexOf('=');
				if (equals > 0) fields[field.Substring(0, equals)] = Uri.UnescapeDataString(field.Substring(equals + 1));
			}
		string type, name;
		fields.TryGetValue("type", out type);
		fields.TryGetValue("site", out name);
		Site site = Array.Find(Sites, s => s.Name == name);
		if (request[0] != "GET" || uri.AbsolutePath != "/tide/tideshow.cgi" || site == null) {
			Answer(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("Not found\n"));
			return;
		}
		int days = int.Parse(fields["glen"], Invariant);
		DateTime start = new DateTime(int.Parse(fields["year"], Invariant), int.Parse(fields["month"], Invariant), int.Parse(fields["day"], Invariant), 0, 0, 0, DateTimeKind.Utc);
		bool feet = fields["units"] == "feet";
		if (type == "graph") {
			string picture = "tideshow.cgi?type=png;gx=" + fields["gx"] + ";gy=" + fields["gy"] + ";glen=" + days + ";units=" + fields["units"]
				+ ";year=" + start.Year + ";month=" + start.Month + ";day=" + start.Day + ";site=" + Uri.EscapeDataString(site.Name);
			Page(stream, "<html><body><p>" + site.Name + "</p><img src=\"" + picture + "\" alt=\"Tide graph\"></body></html>\n");
		} else if (type == "table") {
			StringBuilder table = new StringBuilder("<html><body><font size='+0'><pre><h2>" + site.Name + "</h2>\n" + site.Name + "\n");
			table.AppendFormat(Invariant, "{0:0.0000}° {1}, {2:0.0000}° {3}\n\n", Math.Abs(site.Lat), site.Lat < 0 ? "S" : "N", Math.Abs(site.Lon), site.Lon < 0 ? "W" : "E");
			foreach (string tide in Tides(site, start, days, feet)) table.Append(tide + "\n");
			Page(stream, table.Append("</pre></font></body></html>\n").ToString());
		} else if (type == "png") {
			Answer(stream, "200 OK", "image/png", Graph(site, start, days, int.Parse(fields["gx"], Invariant), int.Parse(fields["gy"], Invariant)));
		} else {
			Answer(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("Not found\n"));
		}
	}

	static double Height(Site site, DateTime time) {
		double hours = (time - Epoch).TotalHours;
		double height = site.Mean;
		for (int i = 0; i < Speeds.Length; i++)
			height += site.Amplitudes[i] * Math.Cos((Speeds[i] * hours - site.Phases[i]) * Math.PI / 180);
		return height;
	}

	// Each high and low tide, found minute by minute, as "yyyy-MM-dd  HH:mm UTC   5.61 feet  High Tide".
	static List<string> Tides(Site site, DateTime start, int days, bool feet) {
		List<string> tides = new List<string>();
		double before = Height(site, start.AddMinutes(-1)), now = Height(site, start);
		for (int minute = 0; minute < days * 1440; minute++) {
			DateTime time = start.AddMinutes(minute);
			double after = Height(site, time.AddMinutes(1));
			if ((now > before && now >= after) || (now < before && now <= after))
				tides.Add(string.Format(Invariant, "{0:yyyy-MM-dd  HH:mm} UTC {1,6:0.00} {2}  {3} Tide",
					time, feet ? now / 0.3048 : now, feet ? "feet" : "meters", now > before ? "High" : "Low"));
			before = now;
			now = after;
		}
		return tides;
	}

	// The curve over those days, one column a moment, with a line at each midnight.
	static byte[] Graph(Site site, DateTime start, int days, int width, int height) {
		double lowest = site.Mean, highest = site.Mean;
		foreach (double amplitude in site.Amplitudes) {
			lowest -= amplitude;
			highest += amplitude;
		}
		using (Bitmap graph = new Bitmap(width, height))
		using (Graphics g = Graphics.FromImage(graph))
		using (MemoryStream png = new MemoryStream()) {
			g.Clear(Color.SkyBlue);
			for (int x = 0; x < width; x++) {
				double level = Height(site, start.AddDays((double)x * days / width));
				int y = (int)((highest - level) / (highest - lowest) * (height - 20)) + 10;
				g.DrawLine(Pens.Blue, x, y, x, height);
			}
			for (int day = 1; day < days; day++)
				g.DrawLine(Pens.Black, day * width / days, 0, day * width / days, height);
			graph.Save(png, ImageFormat.Png);
			return png.ToArray();
		}
	}

	static void Page(NetworkStream stream, string html) {
		Answer(stream, "200 OK", "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));
	}

	static void Answer(NetworkStream stream, string status, string type, byte[] body) {
		byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write(head, 0, head.Length);
		stream.Write(body, 0, body.Length);
	}
}
