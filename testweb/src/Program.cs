namespace testweb {
    class Program {
        static void Main(string[] args) {
            var steamerURL = "http://localhost:2623/aswm/once/";
            var steamer = System.Net.WebRequest.Create(steamerURL);
            steamer.Credentials = System.Net.CredentialCache.DefaultCredentials;
            // Timeout is in milliseconds, so 20000 waits at most twenty seconds before GetResponse
            // throws.
            steamer.Timeout = 20000;
            // The response is never read or disposed; only the request's side effect matters.
            steamer.GetResponse();
        }
    }
}
