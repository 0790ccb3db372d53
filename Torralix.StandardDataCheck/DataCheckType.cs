/*
 * Ranks data check results as error, warning or info, numbered from one.
 */
namespace Torralix.StandardDataCheck {
    public enum DataCheckType {
        Error = 1,
        Warning = 2,
        Info = 3
    }
}
