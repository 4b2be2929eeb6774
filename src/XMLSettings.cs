/*
 * Loads connection settings from XML files into static lists that the rest of the program reads.
 * GetServerList walks every element and appends the trimmed text of four known tags to their
 * matching lists. GetApnList builds one APNSettings per GprsApn block and appends it when that
 * block closes. Both methods only append, so a second call, or a call on another file, adds to
 * what is already held.
 */
using System.Collections.Generic;
using System.Xml;

namespace UsbGprsTcpConfig
{
    internal static class XMLSettings
    {
        public static List<string> Server;
        public static List<string> Port;
        public static List<string> SensgrdServer;
        public static List<string> SensgrdPort;
        /// <summary>
        /// Holds one placeholder entry before any file is read, so entries loaded by GetApnList
        /// begin at index 1.
        /// </summary>
        public static List<APNSettings> ApnList;
        static XMLSettings()
        {
            Server = new List<string>();
            Port = new List<string>();
            SensgrdServer = new List<string>();
            SensgrdPort = new List<string>();
            ApnList = new List<APNSettings>();
            // Each field of the placeholder is a single space rather than null.
            ApnList.Add(new APNSettings
                {
                    APN = " ",
                    Nation = " ",
                    Password = " ",
                    Telecom = " ",
                    UserName = " "
                });
        }
        public static void GetServerList(string file)
        {
            XmlTextReader reader = new XmlTextReader(file);
            // With no resolver set, external DTDs and entities that the file references are not
            // fetched.
            reader.XmlResolver = null;
            using (reader)
            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    // A self-closing tag such as <portSensweb/> has no text, so it is skipped and
                    // adds no list item.
                    if (!reader.IsEmptyElement)
                    {
                        string name = reader.Name;

                        // ReadString reads the element's text and stops on its end tag, so a child
                        // element right after a start tag is still met by the loop.
                        switch (name)
                        {
                            case "ipSensweb":
                                // Surrounding whitespace is dropped, so element text " abc " is
                                // stored as "abc".
                                Server.Add(reader.ReadString().Trim());
                                break;
                            case "portSensweb":
                                Port.Add(reader.ReadString().Trim());
                                break;
                            case "ipSensguard":
                                SensgrdServer.Add(reader.ReadString().Trim());
                                break;
                            case "portSensguard":
                                SensgrdPort.Add(reader.ReadString().Trim());
                                break;
                            default:
                                break;
                        }

                    }
                }
            }
        }
        public static void GetApnList(string file)
        {
            XmlTextReader reader = new XmlTextReader(file);
            reader.XmlResolver = null;
            // Holds the APN block being filled. Each GprsApn start tag replaces it with a new
            // object, so entries already added to ApnList are not changed by later fields.
            APNSettings entry=new APNSettings();
            using (reader)
            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    if (!reader.IsEmptyElement)
                    {
                        string name = reader.Name;

                        switch (name)
                        {
                            case "GprsApn":
                                entry=new APNSettings();
                                break;
                            case "Nation":
                                entry.Nation = reader.ReadString().Trim();
                                break;
                            case "Telecom":
                                entry.Telecom = reader.ReadString().Trim();
                                break;
                            case "UserName":
                                entry.UserName = reader.ReadString().Trim();
                                break;
                            case "Password":
                                entry.Password = reader.ReadString().Trim();
                                break;
                            case "APN":
                                entry.APN = reader.ReadString().Trim();
                                break;
                            default:
                                break;
                        }

                    }
                }
                else
                {
                    // Non-start nodes reach this branch, and only the closing GprsApn tag matches
                    // here, adding the filled entry. A self-closing <GprsApn/> is skipped by the
                    // empty check above, so it adds nothing. A field tag missing from a block
                    // leaves that field null.
                    if(reader.Name.Equals("GprsApn"))
                        ApnList.Add(entry);
                }
            }
        }
        /// <summary>
        /// Holds one APN record. Its fields are set only from the matching child tags of a GprsApn
        /// block.
        /// </summary>
        public class APNSettings
        {
            public string Nation;
            public string Telecom;
            public string UserName;
            public string Password;
            public string APN;
        }
    }
}
