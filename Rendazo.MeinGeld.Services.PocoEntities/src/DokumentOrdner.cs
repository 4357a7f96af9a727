using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Rendazo.Utils.Classes;
    using System.Data.Common;
    using System.Diagnostics;
    using System.Linq.Expressions;

    [DebuggerDisplay("DokumentOrdner: {Name}, LeftID {LeftID}, RightID {RightID}, DocumentCount {DocumentCount}")]
    public partial class DokumentOrdner : DokumentOrdnerBase, Rendazo.Utils.Interfaces.ITrieCodeNodeEx, IDokumentOrdnerPlain
    {
        /// <summary>
        /// Set only between TrieCodeDoBefore and TrieCodeDoAfter, so the subfolder totals can be
        /// summed without raising a change event for every partial sum.
        /// </summary>
        private bool _noOnPropertyChanged = false;

        #region Eigenenschaften für Winforms
        /// <summary>
        /// Null means no explicit count was set, and DocumentCount then falls back to the number of
        /// loaded DokumentInOrdners links.
        /// </summary>
        private int? _documentCount = null;
        /// <summary>
        /// Die Anzahl der Dokumente in diesem Ordner
        /// </summary>
        public int? DocumentCount
        {
            // Reading the fallback touches DokumentInOrdners, which loads the links from the
            // repository on first access when a unit of work is attached.
            get { return _documentCount.HasValue ? _documentCount : DokumentInOrdners.Count; }
            set
            {
                _documentCount = value;
                // No equality check here, so assigning the same value still raises both
                // notifications.
                this.OnPropertyChanged(propertyName: null, fieldName: nameof(this.DocumentCount));
                this.OnPropertyChanged(propertyName: nameof(this.NameWithCount), fieldName: nameof(this.DocumentCount));
            }
        }

        /// <summary>
        /// Holds the folder's own count plus all subfolder totals only after a trie code pass, and
        /// stays 0 until then.
        /// </summary>
        private int _documentCountWithSubfolder = 0;
        /// <summary>
        /// Die Anzahl der Dokumente in diesem Ordner und seinen Unterordnern -> wird bei der Triecode-Verarbeitung berechnet
        /// </summary>
        public int DocumentCountWithSubfolder
        {
            get { return _documentCountWithSubfolder; }
            set
            {
                // The trie code pass writes this value once per child, so skipping unchanged
                // values keeps redundant notifications away.
                if (_documentCountWithSubfolder != value)
                {
                    _documentCountWithSubfolder = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(this.DocumentCountWithSubfolder));
                    this.OnPropertyChanged(propertyName: nameof(this.NameWithCount), fieldName: nameof(this.DocumentCountWithSubfolder));
                    // TooltipText compares this value with DocumentCount, so it has to be
                    // refreshed along with the label.
                    this.OnPropertyChanged(propertyName: nameof(this.TooltipText), fieldName: nameof(this.DocumentCountWithSubfolder));
                }
            }
        }


        /// <summary>
        /// Example: 3 documents here and 7 including subfolders gives "(3/7)".
        /// </summary>
        public string NameWithCount { get { return "(" + this.DocumentCount.ToString() + "/" + this.DocumentCountWithSubfolder.ToString() + ")"; } }
        public string TooltipText
        {
            get
            {
                string text = this.DocumentCount.ToString() + " " + (this.DocumentCount == 1 ? "Dokument" : "Dokumente") + " in diesem Ordner";
                // With 3 here and 7 in total the tooltip adds a second line, "4 weitere Dokumente
                // in Unterordnern".
                if (this.DocumentCountWithSubfolder != this.DocumentCount)
                {
                    // Plural form only; a difference of 1 still reads "Dokumente".
                    text += Environment.NewLine + (this.DocumentCountWithSubfolder - this.DocumentCount).ToString() + " weitere Dokumente in Unterordnern";
                }

                return text;
            }
        }

        private bool _auswahl = false;
        /// <summary>
        /// Ein Winformsbenutzdelement, mit dem man Ordner selektieren kann
        /// </summary>
        public bool Auswahl
        {
            get { return _auswahl; }
            set
            {
                if (value != _auswahl)
                {
                    _auswahl = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(this.Auswahl));
                }
            }
        }

        /// <summary>
        /// A search result overrides both counts, so the label and tooltip show the hits instead of
        /// the stored totals.
        /// </summary>
        private IEnumerable<Dokument> _searchResult = null;
        public IEnumerable<Dokument> SearchResult
        {
            get { return _searchResult; }
            set
            {
                _searchResult = value;
                if (value == null)
                {
                    // Clearing the search falls back to the folder's own count.
                    DocumentCount = null;
                    DocumentCountWithSubfolder = DocumentCount.GetValueOrDefault();
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(this.SearchResult));
                    return;
                }
                // Count() is called twice, so a lazy query runs twice.
                DocumentCount = value.Count();
                // Both counts are set to the same number, so the tooltip shows no subfolder line
                // while a search result is active.
                DocumentCountWithSubfolder = value.Count();
                this.OnPropertyChanged(propertyName: null, fieldName: nameof(this.SearchResult));
            }
        }

        private bool _internal = false;
        /// <summary>
        /// Kennzeichnet einen Ordner als internen Ordner im Dokumentenmodul
        /// </summary>
        public bool Internal
        {
            get { return _internal; }
            set
            {
                if (value != _internal)
                {
                    _internal = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(this.Internal));
                }
            }
        }

        #endregion


        #region Implementierung für Trieckode-Verabreitung
        private void DisableOnPropertyChanged()
        {
            _noOnPropertyChanged = true;
        }

        private void EnableOnPropertyChanged()
        {
            _noOnPropertyChanged = false;
        }

        /// <summary>
        /// Every property notification in this class ends up here, so while the flag is set nothing
        /// reaches the base class.
        /// </summary>
        protected override void DoOnPropertyChanged(String propertyName)
        {
            if (_noOnPropertyChanged == true) return;
            base.DoOnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Fragt den Wert der ID des Tries-Codes (die Dokumenten-Ordner-ID) ab
        /// </summary>
        public int TrieCodeID
        {
            // GetId may hand out a temporary id for a new folder, because the DokumentOrdnerID
            // getter assigns one.
            get { return GetId(); }
        }

        /// <summary>
        /// Fragt bzw. setzt den LeftID-Suchwert des Dokumente-Ordners
        /// </summary>
        public int? TrieCodeLeftID
        {
            get { return LeftID; }
            set { LeftID = value; }
        }

        /// <summary>
        /// Fragt die ParentFolder-ID (Dokumenten-Ordner) ab
        /// </summary>
        public int? TrieCodeParentID
        {
            get { return ParentFolder; }
        }

        /// <summary>
        /// Fragt bzw. setzt den RightID-Suchwert des Dokumente-Ordners
        /// </summary>
        public int? TrieCodeRightID
        {
            get { return RightID; }
            set { RightID = value; }
        }

        /// <summary>
        /// Muss zu Beginn der Incrementierung aufgerufen werden um z.B. sichere Zustände zu erstellen.
        /// </summary>
        public void TrieCodeDoBefore()
        {
            this.DisableOnPropertyChanged();
            // Seeds the total with the folder's own documents, so the children's totals can be
            // added to it; a null count counts as 0.
            this.DocumentCountWithSubfolder = this.DocumentCount.GetValueOrDefault();
        }

        /// <summary>
        /// Muss in der Incrementierungsschleife aufgerufen werden, um das Element in die Incrementierung einzubeziehen.
        /// </summary>
        public void TrieCodeDoInLoop(Rendazo.Utils.Interfaces.ITrieCodeNode node)
        {
            // Expects the children's DocumentCountWithSubfolder to be complete already, so
            // children must be processed before their parent. Nodes of other types are ignored.
            if (node is DokumentOrdner folderNode)
            {
                DocumentCountWithSubfolder += folderNode.DocumentCountWithSubfolder;
            }
        }

        /// <summary>
        /// Muss am Ende der Incrementierung aufgerufen werden um PropertyChanged wieder zu aktivieren.
        /// </summary>
        public void TrieCodeDoAfter()
        {
            // No notification is raised for the totals changed during the pass, so the caller has
            // to refresh bound views itself, for example through RaisePropertyChanged.
            this.EnableOnPropertyChanged();
        }

        /// <summary>
        /// Interne Methode um PropertyChanged aufzurufen.
        /// </summary>
        public void RaisePropertyChanged(string propName)
        {
            this.OnPropertyChanged(propName, fieldName: nameof(RaisePropertyChanged));
        }
        #endregion
    }
}
