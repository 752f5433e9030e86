/*
 * Declares four Prism events that all carry a CurrentInstallation payload, so each subscriber
 * learns which IUType the install, past-update, current-install or current-update view concerns.
 */
namespace Infrastructure.Events
{
    using Microsoft.Practices.Prism.Events;

    public class InstallUpdateEvent : CompositePresentationEvent<CurrentInstallation>
    {
    }

    public class ViewPastUpdateEvent : CompositePresentationEvent<CurrentInstallation>
    {
    }

    public class ViewCurrentInstallEvent : CompositePresentationEvent<CurrentInstallation>
    {
    }

    public class ViewCurrentUpdateEvent : CompositePresentationEvent<CurrentInstallation>
    {
    }

    public class CurrentInstallation
    {
        public IUType CurrentIUType { get; set; }
    }
}
