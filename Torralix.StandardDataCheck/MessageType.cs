namespace Torralix.StandardDataCheck {
    /// <summary>
    /// The E codes are 1–13 and the W codes start at 101. New errors must stay below 101 so the two
    /// ranges do not clash.
    /// </summary>
    public enum MessageType {
        E001 = 1,
        E002 = 2,
        E003 = 3,
        E004 = 4,
        E005 = 5,
        E006 = 6,
        E007 = 7,
        E008 = 8,
        E009 = 9,
        E010 = 10,
        E011 = 11,
        E012 = 12,//Hibás szűrőazonosító formátum
        E013 = 13,//Null értéket tartalmazó pk

        W001 = 101,//Hiányzó kitöltés
        W002 = 102,
        W003 = 103//Hiányzó megkötés
    }
}
