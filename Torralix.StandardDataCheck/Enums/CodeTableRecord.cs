/*
 * Plain mutable data holder pairing an integer id with two strings, with no validation or
 * defaults.
 */
using System;

namespace Torralix.StandardDataCheck.Enums
{
    /// <summary>Запись кодовой таблицы</summary>
    public class CodeTableRecord
    {
        public Int32 Id { get; set; }

        public String Code { get; set; }

        public String Name { get; set; }
    }
}
