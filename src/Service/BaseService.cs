/*
 * Resolves the host and port this service talks to: built-in defaults, each replaced by the
 * ZenvarelIp or ZenvarelPort application setting when that setting is present and usable.
 */
using ZalteVex.Utility;
using System;

namespace ZalteVex.Zenvarel.Service
{
    public class BaseService
    {
        public string Server
        {
            get
            {
                return m_Server;
            }
        }

        public int Port
        {
            get
            {
                return m_Port;
            }
        }

        string m_Server = "203.0.113.10";
        int m_Port = 9966;

        public BaseService()
        {
            var serverIp = ApplicationConfigHelper.GetValueByKey("ZenvarelIp");
            if (serverIp != null)
                m_Server = serverIp;

            try
            {
                // A non-numeric setting throws and falls back to 9966; a null setting converts to
                // 0, which the check below also maps to 9966.
                m_Port = Convert.ToInt32(ApplicationConfigHelper.GetValueByKey("ZenvarelPort"));
            }
            catch
            {
                m_Port = 9966;
            }
            if (m_Port == 0)
            {
                m_Port = 9966;
            }
        }
    }
}
