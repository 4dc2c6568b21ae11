namespace QuanoTec.Design
{
    /// <summary>
    /// 数据绑定方向 (stored in JSON by member name)
    /// </summary>
    public enum DatasBindingMode
    {
        None,
        OneWay,
        TwoWay
    }

    /// <summary>
    /// 数据绑定类别 (stored in JSON by member name)
    /// </summary>
    public enum DatasBindingType
    {
        Undefined,
        None,
        Propery,
        Event,
        List
    }
}
