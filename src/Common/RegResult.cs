namespace Dart.Common
{
    internal class RegResult
    {
        internal RegResult(string jsonResponse)
        {
            // Splits at the first comma only, so the message keeps its commas; at least two
            // fields are required or indexing throws.
            string[] results = jsonResponse.Split(new[] {','}, 2);

            Activated = results[0].Contains("true");

            string[] message = results[1].Split(new[] {':'}, 2);
            // Takes the text after the first colon, stripping quotes and closing braces.
            Message = message[1].Replace("\"", "").Replace("}", "");
        }

        public bool Activated { get; set; }
        public string Message { get; set; }
    }
}
