/// <summary>
/// The controller responsible for managing the processes involved in when 
/// starting and finish the process of connect into the account.
/// </summary>
namespace Account.Controllers
{
    /// <summary>
    /// StartConnect and FinishConnect are declared as a pair, and IsConnecting is the only way to
    /// read whether a connect is underway.
    /// </summary>
    public interface IStrategyController
    {
        void StartConnect();
        void FinishConnect();
        bool IsConnecting { get; }
    }
}
