using System;
using System.Net;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;
using Xunit;

namespace MinoVo.Tests
{
    public class CommonTests
    {
        [Fact]
        public void DelegateHelperCallsEveryHandlerAndDropsTheOneThatThrows()
        {
            int good = 0;
            EventHandler goodHandler = (s, e) => good++;
            EventHandler badHandler = (s, e) => { throw new ObjectDisposedException("form"); };
            // The throwing handler comes first, so the good one must still run after an exception.
            EventHandler handlers = badHandler + goodHandler;

            // Call returns the list without the handler that threw, so the result replaces the old
            // list.
            handlers = DelegateHelper.Call(handlers, this, EventArgs.Empty);

            Assert.Equal(1, good);
            Assert.Single(handlers.GetInvocationList());
            Assert.Equal(goodHandler, handlers);
        }

        [Fact]
        public void SavedHttpProxyIsAppliedToEveryRequestAndNoneClearsIt()
        {
            SystemAttributeUtils settings = SystemAttributeUtils.Instance;
            // DefaultWebProxy and the settings instance are process-wide, so both are saved here
            // and restored in finally.
            IWebProxy before = WebRequest.DefaultWebProxy;
            int type = settings.ProxyType, port = settings.ProxyPort;
            string server = settings.ProxyServer, user = settings.UserName, password = settings.Password, domain = settings.Domain;
            try
            {
                settings.ProxyType = 1;
                settings.ProxyServer = "127.0.0.1";
                settings.ProxyPort = 3128;
                settings.UserName = "user";
                settings.Password = "secret";
                settings.Domain = "corp";
                new SupportServices().SetGlobalWebProxy();

                WebProxy proxy = Assert.IsType<WebProxy>(WebRequest.DefaultWebProxy);
                Assert.Equal(new Uri("http://127.0.0.1:3128/"), proxy.Address);
                // Only the domain is checked from the credentials built from the user, password
                // and domain.
                NetworkCredential credential = (NetworkCredential)proxy.Credentials;
                Assert.Equal("corp", credential.Domain);

                settings.ProxyType = 0;
                new SupportServices().SetGlobalWebProxy();
                // Type 0 leaves no default proxy, so requests go direct.
                Assert.Null(WebRequest.DefaultWebProxy);
            }
            finally
            {
                settings.ProxyType = type;
                settings.ProxyPort = port;
                settings.ProxyServer = server;
                settings.UserName = user;
                settings.Password = password;
                settings.Domain = domain;
                WebRequest.DefaultWebProxy = before;
            }
        }

        [Theory]
        [InlineData("127.0.0.1", true)]
        [InlineData("256.1.1.1", false)]
        [InlineData("1.2.3", false)]
        public void ProxyAddressMustBeFourOctets(string address, bool valid)
        {
            Assert.Equal(valid, Validator.IsValidIp(address));
        }

        [Theory]
        [InlineData("8080", true)]
        [InlineData("65536", false)]
        [InlineData("080", false)]
        public void ProxyPortMustBeOneTo65535WithoutLeadingZero(string port, bool valid)
        {
            Assert.Equal(valid, Validator.IsValidServerPort(port));
        }
    }
}
