using System;
using System.Collections.Generic;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Beschreibt eine Tabelle des Datenmodells und ihre Entitätsklasse.
    /// </summary>
    public interface IModelSetInfo
    {
        /// <summary>Name der Tabelle</summary>
        string TableName { get; }

        /// <summary>Name der Schlüsselspalte</summary>
        string PKColumnName { get; }

        /// <summary>Die Entitätsklasse</summary>
        Type EntityType { get; }
    }

    /// <summary>
    /// Die Tabellen des Datenmodells.
    /// </summary>
    public interface IModelSetInfos : IEnumerable<IModelSetInfo>
    {
        /// <summary>
        /// Name der Schlüsselspalte der Tabelle, "" wenn die Tabelle unbekannt ist.
        /// </summary>
        string GetNameOfPrimaryColumn(string tableName);
    }

    /// <summary>
    /// Beschreibt eine Tabelle des Datenmodells und ihre Entitätsklasse.
    /// </summary>
    public class ModelSetInfo : IModelSetInfo
    {
        /// <summary>
        /// Erzeugt die Beschreibung.
        /// </summary>
        public ModelSetInfo(string tableName, string entitySetName, string modelName, string entityName, string pkColumnName, Type entityType)
        {
            TableName = tableName;
            EntitySetName = entitySetName;
            ModelName = modelName;
            EntityName = entityName;
            PKColumnName = pkColumnName;
            EntityType = entityType;
        }

        /// <inheritdoc />
        public string TableName { get; private set; }

        /// <summary>Name der Entitätsmenge</summary>
        public string EntitySetName { get; private set; }

        /// <summary>Name des Datenmodells</summary>
        public string ModelName { get; private set; }

        /// <summary>Name der Entität</summary>
        public string EntityName { get; private set; }

        /// <inheritdoc />
        public string PKColumnName { get; private set; }

        /// <inheritdoc />
        public Type EntityType { get; private set; }
    }
}
