/*
 * Shared enums. WizardMode's ordinal values index the per-mode step id arrays, and AllowClose's
 * default, Deny, is zero.
 */
namespace Nordavo.WizardEngine
{
    public enum AllowClose
    {
        Deny,
        Ask,
        AlwaysAllow,
    }

    public enum NavigateDirection
    {
        Forward,
        Backward,
        Unknown,
    }

    public enum WizardMode
    {
        Configuration,
        ThreeG,
        Update,
        FirstRun,
        RediagnosticExit
    }
}
