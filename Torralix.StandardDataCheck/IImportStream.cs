/*
 * Disposable row source yielding plain string arrays, plus its separator character.
 */
using System;

namespace Torralix.StandardDataCheck
{
    public interface IImportStream : IDisposable
    {
        string[] GetNextRow();
        char Separator { get; }
    }
}
