namespace QuanoTec.ZmTemplate.Caching;

/// <summary>
/// 模板引擎的缓存：按键存取已编译的模板
/// </summary>
public interface ICache
{
    int Count { get; }

    void Set(string key, object value);

    object Get(string key);

    object Remove(string key);
}
