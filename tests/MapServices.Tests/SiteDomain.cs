using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Xml.Linq;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// Domains are made and dropped one at a time: Mono's remoting can fail when two are set up at once.
    /// </summary>
    [CollectionDefinition("Site domains")]
    public class SiteDomains
    {
    }

    /// <summary>
    /// Runs a server part's HTTP handler in a domain configured by the part's own web.config (its settings file
    /// named by an absolute path), on a request made from a URL, without a web host.
    /// </summary>
    internal sealed class SiteDomain : IDisposable
    {
        private readonly AppDomain _domain;
        private readonly string _configPath;

        public SiteDomain(string part)
        {
            WebFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", part);
            XDocument config = XDocument.Load(Path.Combine(WebFolder, "web.config"));
            foreach (XElement add in config.Descendants("add").Where(a => (string)a.Attribute("key") == "configFile"))
                add.SetAttributeValue("value", Path.Combine(WebFolder, (string)add.Attribute("value")));
            string configPath = _configPath = Path.Combine(Path.GetTempPath(), "site" + part + "-" + Guid.NewGuid().ToString("N") + ".config");
            config.Save(configPath);
            _domain = AppDomain.CreateDomain("site " + part, null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configPath
            });
        }

        public string WebFolder { get; private set; }

        public HandlerResult Get(string handlerType, string url)
        {
            var runner = (HandlerRunner)_domain.CreateInstanceAndUnwrap(typeof(HandlerRunner).Assembly.FullName, typeof(HandlerRunner).FullName);
            return runner.Get(handlerType, url);
        }

        public void Dispose()
        {
            AppDomain.Unload(_domain);
            File.Delete(_configPath);
        }
    }

    [Serializable]
    public class HandlerResult
    {
        public int Status;
        public string Body;
        /// <summary>The exception that left the handler and its inner ones, outermost first, as type names.</summary>
        public string[] Errors = new string[0];
        public string Message;
    }

    public class HandlerRunner : MarshalByRefObject
    {
        public HandlerResult Get(string handlerType, string url)
        {
            var uri = new Uri(url);
            var body = new StringWriter();
            var result = new HandlerResult();
            HttpContext context = null;
            try
            {
                // The handler reads its settings first: once System.Web's request objects are made, the settings
                // come from the web configuration of a hosted site instead, and there is none here.
                var handler = (IHttpHandler)Activator.CreateInstance(Type.GetType(handlerType, true));
                context = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("/", AppDomain.CurrentDomain.BaseDirectory,
                    uri.AbsolutePath.TrimStart('/'), uri.Query.TrimStart('?'), body));
                handler.ProcessRequest(context);
                context.Response.Flush();
            }
            catch (Exception e)
            {
                var errors = new List<string>();
                for (Exception x = e; x != null; x = x.InnerException)
                {
                    if (x is TargetInvocationException)
                        continue;
                    errors.Add(x.GetType().FullName);
                    result.Message = x.Message;
                }
                result.Errors = errors.ToArray();
            }
            if (context != null)
                result.Status = context.Response.StatusCode;
            result.Body = body.ToString();
            return result;
        }
    }
}
