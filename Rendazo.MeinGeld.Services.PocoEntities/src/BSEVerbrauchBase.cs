using System;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

////////////////////////////////////////////////////////////////////////////
//
//  ALL CHANGES WILL BE LOST WHEN FILE IS GENERATED AGAIN
//
//
// File:  BSEVerbrauchBase.cs
// Represents a file with a C# POCO base class definition and a POCO base interface definition for the table BSEVerbrauch.
//
//     Created on 17.11.2021 21:04:22 
//
//////////////////////////////////////////////////////////////////////////////


namespace Rendazo.MeinGeld.Services.PocoEntities
{
    ///<summary>
    /// Represents a POCO class entity for the table/view BSEVerbrauch.
    ///
    ///</summary>
    [Serializable()]
    public class BSEVerbrauchBase : PocoBase
    {
    } // class BSEVerbrauchBase
}
