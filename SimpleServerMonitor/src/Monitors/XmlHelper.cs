/*
 * Reads the monitor configuration from an XML file and writes it back. Load fills the shared
 * MonitoringSettings.Instance from the Settings, EmailAlert, Log and EventLog elements. It then
 * builds one Server per Server element and attaches that server's Ping, Custom, HTTP, FTP, SMTP,
 * POP3 and IMAP monitors. Every flag and number is read through BoolValue or IntValue, so a
 * missing or malformed value falls back to a default, and numbers are clamped to a range instead
 * of failing the load. Save walks the same objects from WriteSettings down through WriteServer and
 * a per-type writer into a new document, which is saved to a temporary file and then copied over
 * the target.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using SimpleServerMonitor.Properties;

namespace SimpleServerMonitor.Monitors
{
    internal static class XmlHelper
    {
        #region Private Methods
        /// <summary>
        /// Returns true only for text that bool.TryParse accepts as true, such as "true" or "True".
        /// A missing attribute arrives as an empty string and, like any other unparseable text,
        /// reads as false.
        /// </summary>
        static bool BoolValue(XmlElement elm, string attr)
        {
            var val = elm.GetAttribute(attr);
            bool parsed;
            return bool.TryParse(val, out parsed) && parsed;
        }
        /// <summary>
        /// A missing or non-numeric attribute yields defaultValue, which is not itself clamped; a
        /// parsed number is clamped into low to high. With low 1 and high 1440: "abc" gives the
        /// default, "0" gives 1 and "5000" gives 1440.
        /// </summary>
        static int IntValue(XmlElement elm, string attr, int defaultValue, int low, int high)
        {
            var val = elm.GetAttribute(attr);
            int parsed;
            return !int.TryParse(val, out parsed) ? defaultValue : (parsed < low ? low : (parsed > high ? high : parsed));
        }
        /// <summary>
        /// Each section is read only when present, so an absent section leaves that part of
        /// MonitoringSettings.Instance as it was. GetElementsByTagName searches the whole document,
        /// so these elements are found whether or not they sit inside Settings, and only the first
        /// match of each name is used.
        /// </summary>
        static void GetSettings(XmlDocument doc)
        {
            var nodes = doc.GetElementsByTagName("Settings");
            if(nodes.Count > 0)
            {
                // Clamped to 1 through 25, so "0" reloads as 1 and "100" as 25.
                MonitoringSettings.Instance.ThreadCount = IntValue((XmlElement) nodes[0], "threadCount", 5, 1, 25);
            }
            // Save writes ThreadCount only once it has been set, so a file saved before that
            // reloads with the default of 5.
            nodes = doc.GetElementsByTagName("EmailAlert");
            if(nodes.Count > 0)
            {
                var elm = (XmlElement) nodes[0];
                // Each flag here reads as false unless its attribute parses as true. Each plain
                // string reads as empty when its attribute is absent.
                MonitoringSettings.Instance.Email.Authenticate = BoolValue(elm, "authenticate");
                MonitoringSettings.Instance.Email.EmailFrom = elm.GetAttribute("emailFrom");
                MonitoringSettings.Instance.Email.EmailTo = elm.GetAttribute("emailTo");
                MonitoringSettings.Instance.Email.Password = elm.GetAttribute("password");
                MonitoringSettings.Instance.Email.Username = elm.GetAttribute("username");
                MonitoringSettings.Instance.Email.Enabled = BoolValue(elm, "enabled");
                MonitoringSettings.Instance.Email.Hostname = elm.GetAttribute("server");
                // The upper clamp is 65535, the largest TCP port.
                MonitoringSettings.Instance.Email.Port = IntValue(elm, "port", 25, 0, 65535);
                MonitoringSettings.Instance.Email.Secure = BoolValue(elm, "secure");
                // Each message template falls back to its built-in resource text only when its
                // child element is missing; an element that exists but is empty gives an empty
                // template.
                var subNodes = elm.GetElementsByTagName("FailureSubject");
                if(subNodes.Count > 0)
                {
                    MonitoringSettings.Instance.Email.FailureSubject = subNodes[0].InnerText;
                }
                else
                {
                    MonitoringSettings.Instance.Email.FailureSubject = Resources.FailureSubject;
                }
                subNodes = elm.GetElementsByTagName("FailureBody");
                if(subNodes.Count > 0)
                {
                    MonitoringSettings.Instance.Email.FailureBody = subNodes[0].InnerText;
                }
                else
                {
                    MonitoringSettings.Instance.Email.FailureBody = Resources.FailureBody;
                }
                subNodes = elm.GetElementsByTagName("RecoverySubject");
                if(subNodes.Count > 0)
                {
                    MonitoringSettings.Instance.Email.RecoverySubject = subNodes[0].InnerText;
                }
                else
                {
                    MonitoringSettings.Instance.Email.RecoverySubject = Resources.RecoverySubject;
                }
                subNodes = elm.GetElementsByTagName("RecoveryBody");
                if(subNodes.Count > 0)
                {
                    MonitoringSettings.Instance.Email.RecoveryBody = subNodes[0].InnerText;
                }
                else
                {
                    MonitoringSettings.Instance.Email.RecoveryBody = Resources.RecoveryBody;
                }
            }
            nodes = doc.GetElementsByTagName("Log");
            if(nodes.Count > 0)
            {
                var elm = (XmlElement) nodes[0];
                // Because HasAttribute is checked, an absent directory keeps the current value,
                // but an attribute that is present and empty does overwrite it with an empty
                // string.
                if(elm.HasAttribute("directory"))
                {
                    MonitoringSettings.Instance.LogFile.Directory = elm.GetAttribute("directory");
                }
                MonitoringSettings.Instance.LogFile.Enabled = BoolValue(elm, "enabled");
            }
            nodes = doc.GetElementsByTagName("EventLog");
            if(nodes.Count > 0)
            {
                var elm = (XmlElement) nodes[0];
                MonitoringSettings.Instance.EventLog.Enabled = BoolValue(elm, "enabled");
            }
        }
        /// <summary>
        /// Server elements are matched anywhere in the document, not only under Servers. Each
        /// server's monitors are added grouped by type in the fixed order ping, custom, HTTP, FTP,
        /// SMTP, POP3, IMAP, whatever order they appear in within the file.
        /// </summary>
        static IList<IServer> GetServers(XmlDocument doc)
        {
            IList<IServer> serverList = new List<IServer>();
            var nodes = doc.GetElementsByTagName("Server");
            foreach(XmlElement elm in nodes)
            {
                var server = GetServer(elm);
                // GetServer constructs a Server, so this cast to the concrete class succeeds; the
                // monitor readers take a Server because they call AddMonitor on it.
                GetPingMonitors(elm, (Server) server);
                GetCustomMonitors(elm, (Server) server);
                GetHttpMonitors(elm, (Server) server);
                GetFtpMonitors(elm, (Server) server);
                GetSmtpMonitors(elm, (Server) server);
                GetPopMonitors(elm, (Server) server);
                GetImapMonitors(elm, (Server) server);
                serverList.Add(server);
            }
            return serverList;
        }
        static HttpMethod GetMethod(string val)
        {
            // Matching ignores case. Empty text from a missing attribute, and any name other than
            // these four, map to Head.
            switch(val.ToLowerInvariant())
            {
                case "head":
                    return HttpMethod.Head;
                case "get":
                    return HttpMethod.Get;
                case "post":
                    return HttpMethod.Post;
                case "put":
                    return HttpMethod.Put;
                default:
                    return HttpMethod.Head;
            }
        }
        /// <summary>
        /// Each POP3 element below the server element, at any depth, becomes one monitor with port
        /// 110 by default. Interval is clamped to 1 through 1440, which keeps the short cast below
        /// exact; timeout is clamped to 10 through 300000 and retries to 0 through 10.
        /// </summary>
        static void GetPopMonitors(XmlElement elm, Server server)
        {
            const int defaultInterval = 15;
            const int defaultPort = 110;
            const int defaultTimeout = 30000;
            const int defaultRetries = 1;
            var nodes = elm.GetElementsByTagName("POP3");
            foreach(XmlElement el in nodes)
            {
                var enabled = BoolValue(el, "enabled");
                var interval = IntValue(el, "interval", defaultInterval, 1, 1440);
                var port = IntValue(el, "port", defaultPort, 0, 65535);
                var timeout = IntValue(el, "timeout", defaultTimeout, 10, 300000);
                var secure = BoolValue(el, "secure");
                var retries = IntValue(el, "retries", defaultRetries, 0, 10);
                // Username and password read as empty strings when absent.
                var username = el.GetAttribute("username");
                var password = el.GetAttribute("password");
                var settings = new PopSettings((short) interval, timeout, port, secure, retries, username, password);
                IMonitor monitor = new PopMonitor(server, settings, enabled);
                server.AddMonitor(monitor);
            }
        }
        /// <summary>
        /// Follows the POP3 reader step for step, for IMAP elements, with a default port of 143 and
        /// the values built into ImapSettings.
        /// </summary>
        static void GetImapMonitors(XmlElement elm, Server server)
        {
            const int defaultInterval = 15;
            const int defaultPort = 143;
            const int defaultTimeout = 30000;
            const int defaultRetries = 1;
            var nodes = elm.GetElementsByTagName("IMAP");
            foreach(XmlElement el in nodes)
            {
                var enabled = BoolValue(el, "enabled");
                var interval = IntValue(el, "interval", defaultInterval, 1, 1440);
                var port = IntValue(el, "port", defaultPort, 0, 65535);
                var timeout = IntValue(el, "timeout", defaultTimeout, 10, 300000);
                var secure = BoolValue(el, "secure");
                var retries = IntValue(el, "retries", defaultRetries, 0, 10);
                var username = el.GetAttribute("username");
                var password = el.GetAttribute("password");
                var settings = new ImapSettings((short) interval, timeout, port, secure, retries, username, password);
                IMonitor monitor = new ImapMonitor(server, settings, enabled);
                server.AddMonitor(monitor);
            }
        }
        /// <summary>
        /// Reads the common numbers as the POP3 reader does, with a default port of 25. It also
        /// reads the authenticate and sendEmail flags, both false when missing, and the credential
        /// and address strings, each empty when missing.
        /// </summary>
        static void GetSmtpMonitors(XmlElement elm, Server server)
        {
            const int defaultInterval = 15;
            const int defaultPort = 25;
            const int defaultTimeout = 30000;
            const int defaultRetries = 1;
            var nodes = elm.GetElementsByTagName("SMTP");
            foreach(XmlElement el in nodes)
            {
                var enabled = BoolValue(el, "enabled");
                var interval = IntValue(el, "interval", defaultInterval, 1, 1440);
                var port = IntValue(el, "port", defaultPort, 0, 65535);
                var timeout = IntValue(el, "timeout", defaultTimeout, 10, 300000);
                var secure = BoolValue(el, "secure");
                var retries = IntValue(el, "retries", defaultRetries, 0, 10);
                var authenticate = BoolValue(el, "authenticate");
                var username = el.GetAttribute("username");
                var password = el.GetAttribute("password");
                var emailTo = el.GetAttribute("emailTo");
                var emailFrom = el.GetAttribute("emailFrom");
                var sendEmail = BoolValue(el, "sendEmail");
                // The interval is at most 1440 after clamping, so the cast to short loses nothing.
                var settings = new SmtpSettings((short) interval, timeout, port, secure, retries, authenticate, username, password, sendEmail, emailTo, emailFrom);
                IMonitor monitor = new SmtpMonitor(server, settings, enabled);
                server.AddMonitor(monitor);
            }
        }
        /// <summary>
        /// With a default port of 21, a bare FTP element reads anonymous and passive as false, so
        /// it produces an active-mode logon that uses the username and password attributes, empty
        /// if absent.
        /// </summary>
        static void GetFtpMonitors(XmlElement elm, Server server)
        {
            const int defaultInterval = 15;
            const int defaultPort = 21;
            const int defaultTimeout = 30000;
            const int defaultRetries = 1;
            var nodes = elm.GetElementsByTagName("FTP");
            foreach(XmlElement el in nodes)
            {
                var enabled = BoolValue(el, "enabled");
                var interval = IntValue(el, "interval", defaultInterval, 1, 1440);
                var port = IntValue(el, "port", defaultPort, 0, 65535);
                var timeout = IntValue(el, "timeout", defaultTimeout, 10, 300000);
                var secure = BoolValue(el, "secure");
                var retries = IntValue(el, "retries", defaultRetries, 0, 10);
                var anonymous = BoolValue(el, "anonymous");
                var passive = BoolValue(el, "passive");
                var username = el.GetAttribute("username");
                var password = el.GetAttribute("password");
                var settings = new FtpSettings((short) interval, timeout, port, secure, retries, anonymous, username, password, passive);
                IMonitor monitor = new FtpMonitor(server, settings, enabled);
                server.AddMonitor(monitor);
            }
        }
        /// <summary>
        /// The method text goes through GetMethod, so an unrecognised or missing method becomes
        /// Head. The query attribute is kept as written, or is empty when absent.
        /// </summary>
        static void GetHttpMonitors(XmlElement elm, Server server)
        {
            const int defaultInterval = 15;
            // The HTTP port defaults to 80 when the attribute is missing or not a number.
            const int defaultPort = 80;
            const int defaultTimeout = 30000;
            const int defaultRetries = 1;
            var nodes = elm.GetElementsByTagName("HTTP");
            foreach(XmlElement el in nodes)
            {
                var enabled = BoolValue(el, "enabled");
                var interval = IntValue(el, "interval", defaultInterval, 1, 1440);
                var port = IntValue(el, "port", defaultPort, 0, 65535);
                var timeout = IntValue(el, "timeout", defaultTimeout, 10, 300000);
                var secure = BoolValue(el, "secure");
                var retries = IntValue(el, "retries", defaultRetries, 0, 10);
                var query = el.GetAttribute("query");
                var method = GetMethod(el.GetAttribute("method"));
                var settings = new HttpSettings((short) interval, timeout, port, secure, retries, method, query);
                IMonitor monitor = new HttpMonitor(server, settings, enabled);
                server.AddMonitor(monitor);
            }
        }
        /// <summary>
        /// Ping elements carry no port or secure attribute. Packet size defaults to 64 and is
        /// clamped to 8 through 1024, so "4" reloads as 8.
        /// </summary>
        static void GetPingMonitors(XmlElement elm, Server server)
        {
            const int defaultInterval = 15;
            const int defaultPacketSize = 64;
            const int defaultTimeout = 30000;
            const int defaultRetries = 1;
            var nodes = elm.GetElementsByTagName("Ping");
            foreach(XmlElement el in nodes)
            {
                var enabled = BoolValue(el, "enabled");
                var interval = IntValue(el, "interval", defaultInterval, 1, 1440);
                var packetSize = IntValue(el, "packetSize", defaultPacketSize, 8, 1024);
                var timeout = IntValue(el, "timeout", defaultTimeout, 10, 300000);
                var retries = IntValue(el, "retries", defaultRetries, 0, 10);
                var settings = new PingSettings((short) interval, timeout, retries, packetSize);
                IMonitor monitor = new PingMonitor(server, settings, enabled);
                server.AddMonitor(monitor);
            }
        }
        /// <summary>
        /// Custom elements default to port 3690, and their name attribute feeds CustomMonitor's
        /// display text.
        /// </summary>
        static void GetCustomMonitors(XmlElement elm, Server server)
        {
            const int defaultInterval = 15;
            const int defaultPort = 3690;
            const int defaultTimeout = 30000;
            const int defaultRetries = 1;
            var nodes = elm.GetElementsByTagName("Custom");
            foreach(XmlElement el in nodes)
            {
                var enabled = BoolValue(el, "enabled");
                var interval = IntValue(el, "interval", defaultInterval, 1, 1440);
                var port = IntValue(el, "port", defaultPort, 0, 65535);
                // CustomMonitor divides this by 1000, so any timeout from 10 to 999 reaches its
                // connection as 0 seconds.
                var timeout = IntValue(el, "timeout", defaultTimeout, 10, 300000);
                var secure = BoolValue(el, "secure");
                var retries = IntValue(el, "retries", defaultRetries, 0, 10);
                var name = el.GetAttribute("name");
                var settings = new CustomSettings((short) interval, timeout, port, secure, retries, name);
                IMonitor monitor = new CustomMonitor(server, settings, enabled);
                server.AddMonitor(monitor);
            }
        }
        /// <summary>
        /// Missing attributes give empty strings, and missing flags give false. Notes come from the
        /// first Notes element found below this server, or are empty when there is none.
        /// </summary>
        static IServer GetServer(XmlElement elm)
        {
            var hostName = elm.GetAttribute("hostname");
            var locationVal = elm.GetAttribute("location");
            var friendlyVal = elm.GetAttribute("friendlyName");
            var enabledVal = BoolValue(elm, "enabled");
            var overrideEmail = BoolValue(elm, "overrideEmail");
            var emailTo = elm.GetAttribute("emailTo");
            var nodes = elm.GetElementsByTagName("Notes");
            var notes = string.Empty;
            if(nodes.Count > 0)
            {
                notes = nodes[0].InnerText;
            }
            return new Server(hostName, locationVal, notes, friendlyVal, enabledVal, overrideEmail, emailTo);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Rejects a null, empty or nonexistent path with ArgumentException before any parsing.
        /// Global settings are applied before servers are read, so a failure while reading servers
        /// leaves MonitoringSettings.Instance already changed.
        /// </summary>
        public static IList<IServer> Load(string file)
        {
            if(String.IsNullOrEmpty(file) || !File.Exists(file))
            {
                Trace.WriteLine("XmlHelper->Load:\nCould not locate file " + (file ?? "."));
                const string msg = "{0} does not exist.";
                throw new ArgumentException(String.Format(msg, file));
            }
            try
            {
                var doc = new XmlDocument();
                // A null resolver stops the parser from fetching external DTDs or entities that
                // the file references.
                doc.XmlResolver = null;
                doc.Load(file);
                GetSettings(doc);
                return GetServers(doc);
            }
            catch(Exception e)
            {
                Trace.WriteLine("Error opening " + file + "\n" + e.Message + "\n" + e.StackTrace);
                // After the trace, a bare throw rethrows the same exception with its original
                // stack trace.
                throw;
            }
        }
        #region Save Work
        /// <summary>
        /// Optional string settings are omitted when null or empty, and the loader turns a missing
        /// attribute back into an empty string, except the log directory, which keeps its value.
        /// Booleans are written lowercase to match the values bool.TryParse accepts.
        /// </summary>
        static void WriteSettings(XmlDocument doc, XmlElement root, MonitoringSettings monitoringSettings)
        {
            // EmailAlert, Log and EventLog are written inside this Settings element; the loader
            // finds them by name anywhere, so reading does not depend on this nesting.
            var settings = doc.CreateElement("Settings");
            if(monitoringSettings.ThreadCount > 0)
            {
                settings.SetAttribute("threadCount", monitoringSettings.ThreadCount.ToString());
            }
            var email = doc.CreateElement("EmailAlert");
            email.SetAttribute("enabled", monitoringSettings.Email.Enabled.ToString().ToLowerInvariant());
            if(!String.IsNullOrEmpty(monitoringSettings.Email.EmailFrom))
            {
                email.SetAttribute("emailFrom", monitoringSettings.Email.EmailFrom);
            }
            if(!string.IsNullOrEmpty(monitoringSettings.Email.EmailTo))
            {
                email.SetAttribute("emailTo", monitoringSettings.Email.EmailTo);
            }
            email.SetAttribute("authenticate", (monitoringSettings.Email.Authenticate).ToString().ToLowerInvariant());
            if(!String.IsNullOrEmpty(monitoringSettings.Email.Username))
            {
                email.SetAttribute("username", monitoringSettings.Email.Username);
            }
            if(!String.IsNullOrEmpty(monitoringSettings.Email.Password))
            {
                email.SetAttribute("password", monitoringSettings.Email.Password);
            }
            if(!String.IsNullOrEmpty(monitoringSettings.Email.Hostname))
            {
                email.SetAttribute("server", monitoringSettings.Email.Hostname);
            }
            // Port and the flags are always written. On reload, the port is clamped to 0 through
            // 65535 with 25 as the fallback.
            email.SetAttribute("port", monitoringSettings.Email.Port.ToString());
            email.SetAttribute("secure", monitoringSettings.Email.Secure.ToString().ToLowerInvariant());
            // The four template elements are always written, even when empty, so on reload the
            // saved text is used and not the resource defaults.
            var failureSubject = doc.CreateElement("FailureSubject");
            failureSubject.InnerText = monitoringSettings.Email.FailureSubject;
            email.AppendChild(failureSubject);
            var failureBody = doc.CreateElement("FailureBody");
            failureBody.InnerText = monitoringSettings.Email.FailureBody;
            email.AppendChild(failureBody);
            var recoverySubject = doc.CreateElement("RecoverySubject");
            recoverySubject.InnerText = monitoringSettings.Email.RecoverySubject;
            email.AppendChild(recoverySubject);
            var recoveryBody = doc.CreateElement("RecoveryBody");
            recoveryBody.InnerText = monitoringSettings.Email.RecoveryBody;
            email.AppendChild(recoveryBody);
            settings.AppendChild(email);
            var log = doc.CreateElement("Log");
            log.SetAttribute("enabled", monitoringSettings.LogFile.Enabled.ToString().ToLowerInvariant());
            if(!String.IsNullOrEmpty(monitoringSettings.LogFile.Directory))
            {
                log.SetAttribute("directory", monitoringSettings.LogFile.Directory);
            }
            settings.AppendChild(log);
            var eventLog = doc.CreateElement("EventLog");
            eventLog.SetAttribute("enabled", monitoringSettings.EventLog.Enabled.ToString().ToLowerInvariant());
            settings.AppendChild(eventLog);
            root.AppendChild(settings);
        }
        /// <summary>
        /// Servers are written in list order, all under one Servers element.
        /// </summary>
        static void WriteServers(XmlDocument doc, XmlElement root, IEnumerable<IServer> serverList)
        {
            var servers = doc.CreateElement("Servers");
            foreach(var server in serverList)
            {
                WriteServer(doc, servers, server);
            }
            root.AppendChild(servers);
        }
        /// <summary>
        /// Hostname is always written. Monitors go into a Monitors child, and a Notes element is
        /// always appended; when empty, it reads back as an empty string.
        /// </summary>
        static void WriteServer(XmlDocument doc, XmlElement serversElm, IServer server)
        {
            var serverElm = doc.CreateElement("Server");
            serverElm.SetAttribute("hostname", server.Hostname);
            if(!String.IsNullOrEmpty(server.Location))
            {
                serverElm.SetAttribute("location", server.Location);
            }
            if(!String.IsNullOrEmpty(server.FriendlyName))
            {
                serverElm.SetAttribute("friendlyName", server.FriendlyName);
            }
            if(!String.IsNullOrEmpty(server.EmailTo))
            {
                serverElm.SetAttribute("emailTo", server.EmailTo);
            }
            serverElm.SetAttribute("overrideEmail", server.OverrideEmail.ToString().ToLowerInvariant());
            serverElm.SetAttribute("enabled", server.Enabled.ToString().ToLowerInvariant());
            var monitors = doc.CreateElement("Monitors");
            // The foreach casts each item to Monitor, so an IMonitor that is not a Monitor throws
            // InvalidCastException here.
            foreach(Monitor monitor in server.Monitors)
            {
                WriteMonitors(doc, monitors, monitor);
            }
            serverElm.AppendChild(monitors);
            var notes = doc.CreateElement("Notes");
            if(!String.IsNullOrEmpty(server.Notes))
            {
                notes.InnerText = server.Notes;
            }
            serverElm.AppendChild(notes);
            serversElm.AppendChild(serverElm);
        }
        static void WriteMonitors(XmlDocument doc, XmlElement monitorsElm, Monitor monitor)
        {
            // Each Type value is paired with a cast to the matching class. A monitor whose Type is
            // none of these seven cases writes no element at all.
            switch(monitor.Type)
            {
                case MonitorType.Ping:
                    WritePingMonitor(doc, monitorsElm, (PingMonitor) monitor);
                    break;
                case MonitorType.Custom:
                    WriteCustomMonitor(doc, monitorsElm, (CustomMonitor) monitor);
                    break;
                case MonitorType.Http:
                    WriteHttpMonitor(doc, monitorsElm, (HttpMonitor) monitor);
                    break;
                case MonitorType.Ftp:
                    WriteFtpMonitor(doc, monitorsElm, (FtpMonitor) monitor);
                    break;
                case MonitorType.Smtp:
                    WriteSmtpMonitor(doc, monitorsElm, (SmtpMonitor) monitor);
                    break;
                case MonitorType.Pop:
                    WritePopMonitor(doc, monitorsElm, (PopMonitor) monitor);
                    break;
                case MonitorType.Imap:
                    WriteImapMonitor(doc, monitorsElm, (ImapMonitor) monitor);
                    break;
            }
        }
        /// <summary>
        /// Every per-type writer calls this first. Ping monitors skip port and secure, matching
        /// GetPingMonitors, which reads neither.
        /// </summary>
        static void WriteCommonMonitor(XmlElement monElm, Monitor monitor)
        {
            monElm.SetAttribute("enabled", monitor.Enabled.ToString().ToLowerInvariant());
            monElm.SetAttribute("interval", monitor.Settings.Interval.ToString());
            monElm.SetAttribute("timeout", monitor.Settings.Timeout.ToString());
            monElm.SetAttribute("retries", monitor.Settings.Retries.ToString());
            if(monitor.Type != MonitorType.Ping)
            {
                monElm.SetAttribute("port", monitor.Settings.Port.ToString());
                monElm.SetAttribute("secure", monitor.Settings.Secure.ToString().ToLowerInvariant());
            }
        }
        /// <summary>
        /// The IMAP and POP3 writers set username and password even when empty, while the SMTP and
        /// FTP writers omit empty ones; in both cases the loader reads an empty string back.
        /// </summary>
        static void WriteImapMonitor(XmlDocument doc, XmlElement monitorsElm, ImapMonitor monitor)
        {
            var monElm = doc.CreateElement("IMAP");
            WriteCommonMonitor(monElm, monitor);
            monElm.SetAttribute("password", ((ImapSettings) monitor.Settings).Password);
            monElm.SetAttribute("username", ((ImapSettings) monitor.Settings).Username);
            monitorsElm.AppendChild(monElm);
        }
        static void WritePopMonitor(XmlDocument doc, XmlElement monitorsElm, PopMonitor monitor)
        {
            var monElm = doc.CreateElement("POP3");
            WriteCommonMonitor(monElm, monitor);
            monElm.SetAttribute("password", ((PopSettings) monitor.Settings).Password);
            monElm.SetAttribute("username", ((PopSettings) monitor.Settings).Username);
            monitorsElm.AppendChild(monElm);
        }
        static void WriteSmtpMonitor(XmlDocument doc, XmlElement monitorsElm, SmtpMonitor monitor)
        {
            var monElm = doc.CreateElement("SMTP");
            WriteCommonMonitor(monElm, monitor);
            if(!String.IsNullOrEmpty(((SmtpSettings) monitor.Settings).Password))
            {
                monElm.SetAttribute("password", ((SmtpSettings) monitor.Settings).Password);
            }
            if(!String.IsNullOrEmpty(((SmtpSettings) monitor.Settings).Username))
            {
                monElm.SetAttribute("username", ((SmtpSettings) monitor.Settings).Username);
            }
            // AuthRequired and SendMessage are saved under the names authenticate and sendEmail,
            // which are the attributes GetSmtpMonitors reads.
            monElm.SetAttribute("authenticate", (((SmtpSettings) monitor.Settings).AuthRequired).ToString().ToLowerInvariant());
            if(!String.IsNullOrEmpty(((SmtpSettings) monitor.Settings).EmailFrom))
            {
                monElm.SetAttribute("emailFrom", ((SmtpSettings) monitor.Settings).EmailFrom);
            }
            if(!String.IsNullOrEmpty(((SmtpSettings) monitor.Settings).EmailTo))
            {
                monElm.SetAttribute("emailTo", ((SmtpSettings) monitor.Settings).EmailTo);
            }
            monElm.SetAttribute("sendEmail", (((SmtpSettings) monitor.Settings).SendMessage).ToString().ToLowerInvariant());
            monitorsElm.AppendChild(monElm);
        }
        static void WriteFtpMonitor(XmlDocument doc, XmlElement monitorsElm, FtpMonitor monitor)
        {
            var monElm = doc.CreateElement("FTP");
            WriteCommonMonitor(monElm, monitor);
            monElm.SetAttribute("anonymous", ((FtpSettings) monitor.Settings).Anonymous.ToString().ToLowerInvariant());
            monElm.SetAttribute("passive", ((FtpSettings) monitor.Settings).Passive.ToString().ToLowerInvariant());
            if(!String.IsNullOrEmpty(((FtpSettings) monitor.Settings).Password))
            {
                monElm.SetAttribute("password", ((FtpSettings) monitor.Settings).Password);
            }
            if(!String.IsNullOrEmpty(((FtpSettings) monitor.Settings).Username))
            {
                monElm.SetAttribute("username", ((FtpSettings) monitor.Settings).Username);
            }
            monitorsElm.AppendChild(monElm);
        }
        static void WriteHttpMonitor(XmlDocument doc, XmlElement monitorsElm, HttpMonitor monitor)
        {
            var monElm = doc.CreateElement("HTTP");
            WriteCommonMonitor(monElm, monitor);
            // The "G" format gives the enum member name; lowercasing turns Get into "get", which
            // GetMethod maps back to Get.
            monElm.SetAttribute("method", ((HttpSettings) monitor.Settings).Method.ToString("G").ToLowerInvariant());
            monElm.SetAttribute("query", ((HttpSettings) monitor.Settings).Query);
            monitorsElm.AppendChild(monElm);
        }
        static void WriteCustomMonitor(XmlDocument doc, XmlElement monitorsElm, CustomMonitor monitor)
        {
            var monElm = doc.CreateElement("Custom");
            WriteCommonMonitor(monElm, monitor);
            monElm.SetAttribute("name", ((CustomSettings) monitor.Settings).Name);
            monitorsElm.AppendChild(monElm);
        }
        static void WritePingMonitor(XmlDocument doc, XmlElement monitorsElm, PingMonitor monitor)
        {
            var monElm = doc.CreateElement("Ping");
            WriteCommonMonitor(monElm, monitor);
            // On reload the packet size is clamped to 8 through 1024.
            monElm.SetAttribute("packetSize", ((PingSettings) monitor.Settings).PacketSize.ToString());
            monitorsElm.AppendChild(monElm);
        }
        /// <summary>
        /// Serializes MonitoringSettings.Instance together with the given servers. The whole
        /// document is built in memory before anything is written to disk.
        /// </summary>
        public static void Save(IList<IServer> serverList, string file)
        {
            // GetTempFileName creates an empty file and returns its path; doc.Save below
            // overwrites it.
            var tempName = Path.GetTempFileName();
            var doc = new XmlDocument();
            var root = doc.CreateElement("SimpleServerMonitor");
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            // Only Major.Minor.Build is written, e.g. 1.4.2; the Revision part is dropped, and
            // Load never reads this attribute.
            root.SetAttribute("version", version.Major + "." + version.Minor + "." + version.Build);
            doc.AppendChild(root);
            WriteSettings(doc, root, MonitoringSettings.Instance);
            WriteServers(doc, root, serverList);
            try
            {
                // Save goes to the temporary file first, so the target path is touched only by the
                // copy that follows.
                doc.Save(tempName);
                // The existing file is not deleted first: a target that can't be written, such as
                // a locked or denied one, keeps its content. The copy also works across volumes.
                File.Copy(tempName, file, true);
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.Message + "\n" + ex.StackTrace);
                throw;
            }
            finally
            {
                // The temporary file is removed whether the save and copy succeeded or threw.
                File.Delete(tempName);
            }
        }
        #endregion
        #endregion
    }
}
