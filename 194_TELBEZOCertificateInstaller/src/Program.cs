/*
 * Installs the certificate file found beside the running executable into the TrustedPublisher
 * store of both the current user and the local machine, then reports the outcome. Main parses the
 * command-line switches into two static fields, hide and FileOutput, which both its success path
 * and its outer catch consult. AddCertificateToStore turns every failure into a result string, so
 * Main gathers one message per store location and shows it in a message box, writes it to a file,
 * or both.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace TELBEZOCertificateInstaller
{
    class Program
    {
        /// <summary>
        /// Set by /S or -S; while true, no message box is shown on either the success or the error
        /// path.
        /// </summary>
        static bool hide = false;
        /// <summary>
        /// Path taken from the argument after /O; while empty or whitespace, no report file is
        /// written.
        /// </summary>
        static string FileOutput = "";

        static string client_file = "client_public.cer";
        
        static void Main(string[] args)
        {

            // Parameterrkezels
            try
            {
                // The path is computed before the switches are parsed, so if this throws, the
                // outer catch still sees hide false and FileOutput empty.
                string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), client_file);  // A ltrehozott cert elrsi tja
                int index = -1; // Elz paramter indexe

                foreach (string p in args)
                {
                    // index holds the position of p so that the value following /O can be read.
                    index++;
                    if (p.ToUpperInvariant() == "/S" || p.ToUpperInvariant() == "-S") // Csendes mdban szaporodunk
                    {
                        hide = true;
                    }
                    if (p.ToUpperInvariant() == "/O" || p.ToUpperInvariant() == "-O") // Kimenet fjlba rst
                    {
                        try
                        {
                            if (args.Length > index)
                            {
                                // When /O is the last argument, args[index + 1] throws and the
                                // empty catch leaves FileOutput unchanged; if /O appears twice,
                                // the later value wins.
                                FileOutput = args[index + 1];
                            }
                        }
                        catch { }
                    }
                }

                var strBld = new StringBuilder();

                if (!File.Exists(path))
                {
                    strBld.AppendLine(String.Format("Nem ltezik CRT fjl!\r\n({0})", path));
                }
                else
                {
                    // Each store is tried independently: a failure for CurrentUser only yields a
                    // message, and LocalMachine is still attempted.
                    string retStr = AddCertificateToStore(path, StoreLocation.CurrentUser);
                    strBld.AppendLine(retStr);
                    strBld.AppendLine();
                    retStr = AddCertificateToStore(path, StoreLocation.LocalMachine);
                    strBld.AppendLine(retStr);
                }

                if (!hide)
                {
                    // MessageBox.Show blocks until dismissed, so the report file is written only
                    // after the box is closed.
                    MessageBox.Show(strBld.ToString(), "CloudTime Connect Client");
                }

                if (!string.IsNullOrWhiteSpace(FileOutput))
                { // Hibajelents az output fjlba
                    try
                    {
                        // Write failures are swallowed, so an unwritable path produces no report
                        // and no error.
                        File.WriteAllText(FileOutput, strBld.ToString());
                    } catch { }
                }
            }
            catch (Exception ex)
            {
                if (!hide)
                {
                    MessageBox.Show("Trusted Publisher Hitelests Hiba!\r\n" + ex.Message, "CloudTime Connect Client", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (!string.IsNullOrWhiteSpace(FileOutput))
                { // Hibajelents az output fjlba
                    try
                    {
                        File.WriteAllText(FileOutput, "Trusted Publisher Hitelests Hiba!\r\n" + ex.Message);
                    } catch { }
                }
                
            }

            return;
        }

        /// <summary>
        /// Loads the certificate, opens the TrustedPublisher store at the given location
        /// read-write, adds the certificate and returns a success message; any exception is caught
        /// and returned as a failure message instead of reaching the caller.
        /// </summary>
        static string AddCertificateToStore(string fileName, StoreLocation storeLocation)
        {
            string outStr = string.Empty;
            try
            {
                X509Certificate2 cert = new X509Certificate2(fileName);
                X509Store store = new X509Store(StoreName.TrustedPublisher, storeLocation);
                store.Open(OpenFlags.ReadWrite);
                store.Add(cert);
                store.Close();
                outStr = String.Format("{0} lls kzp Megbzhat Hiteleststart sikeresen teleptette.", storeLocation.ToString());
            }
            catch (Exception ex)
            {
                outStr = String.Format("{0} llskzpi Megbzhat Hiteleststart nem sikerlt telepteni\r\n{1}", storeLocation.ToString(), ex.Message);
            }

            return outStr;
        }
    }
}
