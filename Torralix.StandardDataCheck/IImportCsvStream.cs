/*
 * Disposable row source yielding ImportItem arrays that keep quoting, plus its separator.
 */
using Torralix.StandardDataCheck.Entities;
using System;

namespace Torralix.StandardDataCheck
{
    public interface IImportCsvStream : IDisposable {
        ImportItem[] GetNextRow();
        char Separator { get; }
    }
}
