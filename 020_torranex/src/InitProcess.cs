namespace torranex
{
    partial class InitProcess
    {
    }
}
