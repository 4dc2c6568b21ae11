using QuanoTec.ZmTemplate.Caching;

namespace QuanoTec.ZmTemplate.Configuration
{
    /// <summary>
    /// 模板引擎的全局配置，每个程序启动时先调用 InitEngineDefault。
    /// </summary>
    public static class EngineConfig
    {
        private static readonly object lockObj = new object();

        /// <summary>
        /// 模板缓存；InitEngineDefault 之前为 null
        /// </summary>
        public static ICache Cache { get; private set; }

        /// <summary>
        /// 未指定引擎时使用的模板引擎
        /// </summary>
        public static TemplateEngine DefaultEngine { get; private set; }

        /// <summary>
        /// 设置默认配置：空的内存缓存和默认模板引擎。再次调用会清空已有缓存。
        /// </summary>
        public static void InitEngineDefault()
        {
            lock (lockObj)
            {
                if (Cache is MemoryCache old)
                {
                    old.Dispose();
                }
                Cache = new MemoryCache();
                DefaultEngine = TemplateEngine.Default;
            }
        }
    }
}
