namespace MELRILIX.CommonUIFramework.Infrastructure.Interface.Services.HelpServices
{
    /// <summary>Opens a help topic; HelpService implements it.</summary>
    public interface IHelpService
    {
        void ShowHelp(string subsystemId, string contextId);
    }
}
