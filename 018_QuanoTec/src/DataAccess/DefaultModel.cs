using System.Net.Http;
using Microsoft.Extensions.Configuration;
using Org.BouncyCastle.Crypto.Prng;
using QuanoTec.Util;

namespace DataAccess
{
    /// <summary>
    /// 用于处理数据表模型，在Station中，将根据该基类自动装配数据表到数据容器
    /// </summary>
    internal class DefaultModel : com.jalvanix.ixritec.appcom.common.framework.ModelBase
    {
    }
}
