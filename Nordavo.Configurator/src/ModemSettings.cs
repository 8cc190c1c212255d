/*
 * Holds the modem's host and credentials for XML serialization and keeps an HTTP Basic
 * authorization header in step with them. Each time Login or Password is set, the header is
 * rebuilt from the current pair. Reset copies DefaultPassword into Password, which refreshes the
 * header as well.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace Nordavo.Configurator
{
    public class ModemSettings
    {
        private string _authorizationHeader;
        private string _login;
        private string _password;

        [XmlAttribute]
        public string Host { get; set; }

        [XmlAttribute]
        public string Login
        {
            get { return _login; }
            set
            {
                _login = value;
                RefreshAuthorizationHeader();
            }
        }

        [XmlAttribute]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RefreshAuthorizationHeader();
            }
        }

        [XmlAttribute]
        public string DefaultPassword { get; set; }

        [XmlIgnore]
        public string AuthorizationHeader
        {
            // Null until Login or Password has been assigned at least once.
            get { return _authorizationHeader; }
        }

        internal void RefreshAuthorizationHeader()
        {
            // Example: login admin and password 1234 give the UTF-8 bytes of admin:1234, so the
            // header becomes Basic YWRtaW46MTIzNA==. A null part formats as empty.
            byte[] bytes = Encoding.UTF8.GetBytes(String.Format("{0}:{1}", _login, _password));
            _authorizationHeader = String.Format("Basic {0}", Convert.ToBase64String(bytes));
        }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendLine("ModemSettings:");
            result.AppendFormat("Host - {0}\r\n", Host);
            result.AppendFormat("Login - {0}\r\n", Login);
            result.AppendFormat("Password - {0}\r\n", Password);
            result.AppendFormat("AuthorizationHeader - {0}\r\n", AuthorizationHeader);

            return result.ToString();
        }

        public void Reset()
        {
            // Goes through the Password setter so the header is rebuilt for the default
            // credentials.
            Password = DefaultPassword;
        }
    }
}
