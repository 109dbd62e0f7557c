using DatevConnector.IDatev;

namespace DatevConnector.GUI
{
    /// <summary>
    /// Hears every call event that StartSplash does not filter out.
    /// </summary>
    public delegate void CallSubscribers(Call call);
}
