/*
 * Runs two programs' entry points in the test process and checks what they do. The first test
 * builds site folders under localhost/W3SVC in a temporary working directory and checks the
 * returned value. The second test listens on a local port for the one HTTP request the program
 * should send.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

public class Tests
{
    /// <summary>
    /// Passes an empty argument array and returns the entry point's return value boxed, so an
    /// int-returning Main yields its exit code.
    /// </summary>
    static object RunMain(string assembly) =>
        Assembly.Load(assembly).EntryPoint.Invoke(null, new object[] { new string[0] });

    [Fact]
    public void CreateCertExitsWithTheSecuredSiteID()
    {
        string dir = Directory.CreateTempSubdirectory().FullName, old = Environment.CurrentDirectory;
        // Directory entries resolve IIS paths relative to the working directory, so this points
        // the program at the temporary tree.
        Environment.CurrentDirectory = dir;
        try
        {
            Assert.Equal(-1, RunMain("CreateCert"));
            void Site(string id, string comment, string bindings)
            {
                string site = Directory.CreateDirectory(Path.Combine(dir, "localhost/W3SVC", id)).FullName;
                File.WriteAllText(Path.Combine(site, "ServerComment"), comment);
                File.WriteAllText(Path.Combine(site, "ServerBindings"), bindings);
            }
            Site("1", "Default Web Site", ":80:");
            Site("2", "aswm 2.0 (secured)", ":443:");
            Site("3", "ASWM 2.0 (Secured)", ":2623:");
            Assert.Equal(3, RunMain("CreateCert"));
            // Secure bindings only: no ServerBindings entry.
            File.Delete(Path.Combine(dir, "localhost/W3SVC/3/ServerBindings"));
            // A missing property file reads as zero values, and the expected result is still 3.
            Assert.Equal(3, RunMain("CreateCert"));
        }
        finally
        {
            Environment.CurrentDirectory = old;
        }
    }

    [Fact]
    public async Task TestwebSendsOneGetToTheOncePage()
    {
        using var listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:2623/aswm/once/");
        listener.Start();
        Task main = Task.Run(() => RunMain("testweb"));
        // The 30-second bound makes a program that never connects fail the test instead of hanging
        // it.
        HttpListenerContext context = await listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(30));
        Assert.Equal("GET", context.Request.HttpMethod);
        Assert.Equal("/aswm/once/", context.Request.Url.AbsolutePath);
        context.Response.Close();
        // Any exception thrown by the entry point surfaces through this await.
        await main;
    }
}
