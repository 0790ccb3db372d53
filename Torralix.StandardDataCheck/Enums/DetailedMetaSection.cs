/*
 * Names metadata sections, with NotSet as the zero value an unassigned field holds.
 */
namespace Torralix.StandardDataCheck.Enums {
    public enum DetailedMetaSection {
        NotSet = 0,
        Bank = 1,
        Branch = 2,
        Product = 3,
        Partner = 4,
        Deposit = 5,
        Relation = 6,
    }

}
