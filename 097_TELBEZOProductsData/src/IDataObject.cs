/*
 * Declares a contract for data objects exposing a read-only Guid identifier.
 */
using System;

namespace TELBEZO.Products.Data
{
    public interface IDataObject
    {
        Guid Id { get; }
    }
}
