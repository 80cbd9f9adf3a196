using System;
using System.DirectoryServices;

namespace CreateCert
{
    class Program
    {
        /// <summary>
        /// The exit code is the site ID, or -1 when no site matches.
        /// </summary>
        static int Main(string[] args)
        {
            Program p=new Program();
            if (p.Is2008())
            {
                return p.GetSiteID("ASWM 2.0 (Secured)");
            }
            else
            {
                return -1;
            }
        }


        private bool Is2008()
        {
            OperatingSystem os = Environment.OSVersion;
            // Major version 6 or above counts as Server 2008, so later versions pass too.
            if (os.Version.Major >= 6)
            {
                Console.Write("======This is Server 2008!======");
                Console.WriteLine();
                return true;
            }
            else
                return false;

        }

        private int GetSiteID(string name)
        {
            using DirectoryEntry entry = new DirectoryEntry("IIS://localhost/W3SVC");
            int id = -1;

            try
            {
                string siteName = name;

                //Check what sites match... Hopefully they just have one that is the host :)
                foreach (DirectoryEntry site in
                    entry.Children)
                {

                    try
                    {
                        PropertyValueCollection serverBindings =
                            site.Properties["ServerBindings"];

                        // A site with no ServerBindings entry (secure bindings only) is still
                        // checked; one with fewer than three colon-separated parts throws and is
                        // skipped by the empty catch, even if its name matches.
                        if (serverBindings.Count > 0)
                        {
                            string[] bindinfo = ((string)serverBindings[0]).Split(
                                new char[] { ':' });

                            string quad = bindinfo[2].Trim();
                        }

                        // The site counts only if ServerComment matches exactly, case included; a
                        // later match overwrites an earlier one.
                        if (siteName == site.Properties
                            ["ServerComment"].Value.ToString())
                        {
                            // The child entry's name is the numeric site ID; a non-numeric name
                            // throws and the site is skipped.
                            id = Convert.ToInt32(site.Name);
                        }
                    }
                    catch
                    {
                    }
                    site.Dispose();

                }

                return id;
            }
            catch
            {
                return -1;
            }
        }//eof method
    }
}
