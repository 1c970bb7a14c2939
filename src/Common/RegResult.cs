namespace Dart.Common
{
    internal class RegResult
    {
        internal RegResult(string jsonResponse)
        {
            // Splitting on commas means a comma inside the message truncates it; at least two
            // fields are required or indexing throws.
            string[] results = jsonResponse.Split(',');

            Activated = results[0].Contains("true");

            string[] message = results[1].Split(':');
            // Takes the text after the first colon, stripping quotes and closing braces.
            Message = message[1].Replace("\"", "").Replace("}", "");
        }

        public bool Activated { get; set; }
        public string Message { get; set; }
    }
}
