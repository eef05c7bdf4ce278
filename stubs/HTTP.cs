// Stand-in for the HTTP library, written from its callers in src/b4p.cs, on System.Net, so that
// Mono's http_proxy setting applies.
namespace HTTP {
	using System.IO;
	using System.Net;
	using System.Text;

	public class WebRequest {
		private HttpWebRequest request;
		public WebRequest(string url) {
			request = (HttpWebRequest)System.Net.WebRequest.Create(url);
		}
		// In milliseconds.
		public int TimeOut {
			set { request.Timeout = value; }
		}
		public string ContentType {
			set { request.ContentType = value; }
		}
		public System.Net.WebResponse GetResponse() {
			return request.GetResponse();
		}
	}

	public class WebResponse {
		public System.Net.WebResponse Value;
		public string GetString() {
			using (StreamReader reader = new StreamReader(Value.GetResponseStream(), Encoding.UTF8))
				return reader.ReadToEnd();
		}
		public Stream GetStream() {
			return Value.GetResponseStream();
		}
		public void Close() {
			Value.Close();
		}
	}
}
