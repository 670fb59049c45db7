using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using nsoftware.IPWorksSSL;
using SimpleServerMonitor.Properties;

namespace SimpleServerMonitor.Monitors
{
    /// <summary>
    /// The class responsible for checking HTTP based services. 
    /// It allows you to choose between the GET, POST or HEAD Http commands and checks the returned response header
    /// to determine if the service is running.  You can also specify the URI to check the command against or 
    /// use the default URI = '/'.
    /// </summary>
    sealed class HttpMonitor : Monitor
    {
        /// <summary>
        /// The component responsible for sending the request.
        /// </summary>
        private readonly Https http = new Https();

        /// <summary>
        /// Contains all the information required to check an HTTP-style based services (GET, HEAD, POST requests).
        /// </summary>
        HttpSettings settings;

        /// <summary>
        /// Instantiates a new instance of the <see cref="HttpMonitor" /> class. 
        /// </summary>
        /// <param name="server">The server to monitor.</param>
        /// <param name="settings">The settings used by the monitor.</param>
        /// <param name="enabled">Specifies whether the monitor is enabled.</param>
        public HttpMonitor(IServer server, HttpSettings settings, bool enabled) : base(server, settings.Interval, MonitorType.Http, enabled)
        {
            this.settings = settings;
            // The user-agent string is configured once, when the monitor is built, and is kept for
            // every request.
            http.Config(Resources.UserAgent);
        }

        /// <summary>
        /// Gets the name to display for this monitor.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                // For example, a secure GET with Query "status" shows "HTTP-GET-SSL-/status". Any
                // other method gets only the "HTTP" prefix.
                string prefix = "HTTP";
                switch (this.settings.Method)
                {
                    case HttpMethod.Get:
                        prefix += "-GET-";
                        break;
                    case HttpMethod.Head:
                        prefix += "-HEAD-";
                        break;
                    case HttpMethod.Post:
                        prefix += "-POST-";
                        break;
                    case HttpMethod.Put:
                        prefix += "-PUT-";
                        break;
                }

                if (this.settings.Secure)
                {
                    prefix += "SSL-";
                }

                return prefix + "/" + this.settings.Query;
            }
        }

        /// <summary>
        /// Gets/sets the settings associated to this <see cref="Monitor" />.
        /// </summary>
        public override MonitorSettings Settings
        {
            get { return settings; }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                // A clone is stored here, unlike the constructor, so later changes to the caller's
                // object do not affect this monitor.
                settings = (HttpSettings)value.Clone();
            }
        }

        /// <summary>
        /// Analyzes the HTTP response header to determine whether the server is running or not.
        /// </summary>
        protected override QueryResult QueryMonitor()
        {
            // Set the timeout
            http.Timeout = settings.Timeout / 1000;

            try
            {
                string queryPart = settings.Query;
                // Only the text before the first '?' becomes the path. What follows is parsed and
                // rebuilt so that every value is URL-encoded.
                int queryPosition = settings.Query.IndexOf('?');
                if (queryPosition >= 0)
                {
                    queryPart = settings.Query.Substring(0, queryPosition);
                    var data = new StringBuilder();

                    // ParseQueryString decodes the values. They are then re-encoded below, so
                    // values that were already encoded are not encoded twice. Keys are written
                    // back as they are.
                    NameValueCollection parms = HttpUtility.ParseQueryString(settings.Query.Substring(queryPosition + 1, (settings.Query.Length - (queryPosition + 1))));
                    bool first = true;
                    foreach (string key in parms.Keys)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            data.Append("&");
                        }
                        data.Append(key);
                        data.Append("=");
                        data.Append(HttpUtility.UrlEncode(parms[key]));
                    }
                    // GET puts the rebuilt string back on the URL and POST sends it as a form
                    // body. For HEAD and PUT, the parameters are dropped.
                    if (settings.Method == HttpMethod.Get)
                    {
                        queryPart += "?" + data;
                    }
                    else if (settings.Method == HttpMethod.Post)
                    {
                        // PostData and ContentType stay on the component after this request,
                        // because nothing here resets them.
                        http.ContentType = "application/x-www-form-urlencoded";
                        http.PostData = data.ToString();

                    }
                }

                string findUrl = (settings.Secure ? "https://" : "http://") + ServerMonitored.Hostname + ":" + settings.Port + "/" + queryPart;

                Watch.Reset();
                Watch.Start();
                // Any request that completes counts as success. Failures reach the catch only as
                // exceptions raised by the component.
                switch (settings.Method)
                {
                    case HttpMethod.Get:
                        http.Get(findUrl);
                        break;
                    case HttpMethod.Put:
                        http.Put(findUrl);
                        break;
                    case HttpMethod.Head:
                        http.Head(findUrl);
                        break;
                    case HttpMethod.Post:
                        http.Post(findUrl);
                        break;
                }
                Watch.Stop();
                long responseTime = Watch.ElapsedMilliseconds;
                return new SuccessfulQuery("Response time: " + responseTime, responseTime);
                
            }
            catch (IPWorksSSLHttpsException ex)
            {
                // Only exceptions from the component become failed queries. Others, such as a null
                // Query, propagate to the caller.
                return new UnsuccessfulQuery(ex.Message);
            }
        }

        /// <summary>
        /// Cancels the last HTTP request.
        /// </summary>
        protected override void CancelMonitorQuery()
        {
            // Interrupt runs on another thread and aborts the blocking request, which then fails
            // through the catch above.
            http.Interrupt();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="HttpMonitor"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; 
        /// <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.http != null)
                {
                    http.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
