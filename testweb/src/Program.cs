/*
 * Sends one GET to a local endpoint with the process's default credentials and ignores the reply.
 */
namespace testweb {
    class Program {
        static void Main(string[] args) {
            var requestURL = "http://localhost:2623/aswm/once/";
            var request = System.Net.WebRequest.Create(requestURL);
            request.Credentials = System.Net.CredentialCache.DefaultCredentials;
            // 20000 milliseconds allows 20 seconds before GetResponse throws a timeout
            // WebException.
            request.Timeout = 20000;
            request.GetResponse();
        }
    }
}
