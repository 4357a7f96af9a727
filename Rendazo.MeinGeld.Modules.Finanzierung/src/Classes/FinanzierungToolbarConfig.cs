/*
 * Builds the module's toolbar as a list of ToolbarItem entries. The constructor adds nine
 * top-level entries in display order, and each property creates its item on first read and caches
 * it in a backing field. The four group properties (Finanzierungsplaene, Kreditbausteine,
 * Zahlungsverlauf, Auswertung) fill their Children by reading child properties. Each child's
 * constructor reads its group property back as its parent. That mutual reading ends only because
 * each group stores its field before building Children, so the nested read returns the instance
 * already under construction.
 */
using System.Collections.Generic;
using Rendazo.MeinGeld.Services;
using Rendazo.MeinGeld.Services.BaseClasses;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
    public class FinanzierungToolbarConfig : List<ToolbarItem>
    {
        #region Fields

        /// <summary>
        /// Module key passed as the first argument to every ToolbarItem created in this class.
        /// </summary>
        private const string Module = "Finanzierung";

        private ToolbarItem _druckenSeperator;
        private ToolbarItem _drucken;
        private ToolbarItem _finanzierungsplaene;
        private ToolbarItem _neu;
        private ToolbarItem _umbenennen;
        private ToolbarItem _loeschen;
        private ToolbarItem _kopieren;
        private ToolbarItem _neuSeparator;
        private ToolbarItem _kreditbausteine;
        private ToolbarItem _hinzufuegen;
        private ToolbarItem _bearbeiten;
        private ToolbarItem _bausteinLoeschen;
        private ToolbarItem _zahlungsverlaufSeparator;
        private ToolbarItem _zahlungsverlauf;
        private ToolbarItem _tilgungsplan;
        private ToolbarItem _auswertungSeperator;
        private ToolbarItem _auswertung;
        private ToolbarItem _tilgungsplan2;
        private ToolbarItem _effektivzins;
        private ToolbarItem _barwertkonto;
        private ToolbarItem _restschuld;
        private ToolbarItem _zinsTilgung;
        private ToolbarItem _finanzierungsplan;

        #endregion

        #region Constructor

        /// <summary>
        /// Only the nine top-level entries go into the list itself; child items are reachable only
        /// through their group's Children, not through Add.
        /// </summary>
        public FinanzierungToolbarConfig()
        {
            // Reading each group here also builds its children, so by the end of the constructor
            // all 23 backing fields are filled and every later property read returns a cached
            // instance.
            Add(Finanzierungsplaene);
            Add(NeuSeparator);
            Add(Kreditbausteine);
            Add(ZahlungsverlaufSeparator);
            Add(Zahlungsverlauf);
            Add(AuswertungSeperator);
            Add(Auswertung);
            Add(DruckenSeperator);
            Add(Drucken);
        }

        #endregion

        #region Properties

        public ToolbarItem Finanzierungsplaene
        {
            get
            {
                if (_finanzierungsplaene == null)
                {
                    // The field must be assigned before Children is built. Neu and its siblings
                    // read Finanzierungsplaene as their parent, and with the field still null that
                    // read would enter this branch again and recurse without end.
                    _finanzierungsplaene = new ToolbarItem(Module, true, "Finanzierungspläne", null, true) { DisplayHeader = "Finanzierungsplan" };
                    _finanzierungsplaene.Children = new List<CustomizableBaseItem> { Neu, Umbenennen, Loeschen, Kopieren };
                }
                return _finanzierungsplaene;
            }
        }

        /// <summary>
        /// Child entries pass false as the second argument and their group as the parent, whereas
        /// top-level entries pass true, a null parent and a trailing true.
        /// </summary>
        public ToolbarItem Neu => _neu ??= new ToolbarItem(Module, false, "Neu", Finanzierungsplaene) { DisplayHeader = "Neuer Finanzierungsplan" };

        public ToolbarItem Umbenennen => _umbenennen ??= new ToolbarItem(Module, false, "Umbennen", Finanzierungsplaene) { DisplayHeader = "Finanzierungsplan umbenennen" };

        public ToolbarItem Loeschen => _loeschen ??= new ToolbarItem(Module, false, "Löschen", Finanzierungsplaene) { DisplayHeader = "Finanzierungsplan löschen" };

        public ToolbarItem Kopieren => _kopieren ??= new ToolbarItem(Module, false, "Kopieren", Finanzierungsplaene) { DisplayHeader = "Finanzierungsplan kopieren" };

        public ToolbarItem NeuSeparator => _neuSeparator ??= new ToolbarItem(Module, true, "-- Trennlinie --", null, true);

        public ToolbarItem Kreditbausteine
        {
            get
            {
                if (_kreditbausteine == null)
                {
                    _kreditbausteine = new ToolbarItem(Module, true, "Kreditbausteine", null, true) { DisplayHeader = "Kreditbaustein" };
                    _kreditbausteine.Children = new List<CustomizableBaseItem> { Hinzufuegen, Bearbeiten, BausteinLoeschen };
                }
                return _kreditbausteine;
            }
        }

        public ToolbarItem Hinzufuegen => _hinzufuegen ??= new ToolbarItem(Module, false, "Hinzufügen", Kreditbausteine) { DisplayHeader = "Kreditbaustein hinzufügen" };

        public ToolbarItem Bearbeiten => _bearbeiten ??= new ToolbarItem(Module, false, "Bearbeiten", Kreditbausteine) { DisplayHeader = "Kreditbaustein bearbeiten" };

        public ToolbarItem BausteinLoeschen => _bausteinLoeschen ??= new ToolbarItem(Module, false, "KLöschen", Kreditbausteine) { DisplayHeader = "Kreditbaustein löschen" };

        public ToolbarItem ZahlungsverlaufSeparator => _zahlungsverlaufSeparator ??= new ToolbarItem(Module, true, "-- Trennlinie --", null, true);

        public ToolbarItem Zahlungsverlauf
        {
            get
            {
                if (_zahlungsverlauf == null)
                {
                    _zahlungsverlauf = new ToolbarItem(Module, true, "Zahlungsverlauf", null, true);
                    // Tilgungsplan and Finanzierungsplan are declared far apart, but both are
                    // parented here; this list, not declaration order, fixes their order in
                    // Children.
                    _zahlungsverlauf.Children = new List<CustomizableBaseItem> { Tilgungsplan, Finanzierungsplan };
                }
                return _zahlungsverlauf;
            }
        }

        public ToolbarItem Tilgungsplan => _tilgungsplan ??= new ToolbarItem(Module, false, "Tilgungsplan", Zahlungsverlauf);

        public ToolbarItem AuswertungSeperator => _auswertungSeperator ??= new ToolbarItem(Module, true, "-- Trennlinie --", null, true);

        public ToolbarItem Auswertung
        {
            get
            {
                if (_auswertung == null)
                {
                    _auswertung = new ToolbarItem(Module, true, "Auswertung", null, true);
                    // Tilgungsplan2 is a separate instance from Tilgungsplan, with its own third
                    // argument and Auswertung rather than Zahlungsverlauf as parent.
                    _auswertung.Children = new List<CustomizableBaseItem> { Tilgungsplan2, Effektivzins, Barwertkonto, Restschuld, ZinsTilgung };
                }
                return _auswertung;
            }
        }

        public ToolbarItem Tilgungsplan2
        {
            get
            {
                _tilgungsplan2 ??= new ToolbarItem(Module, false, "AuswertungTilgungsplan", Auswertung);
                // Unlike the other properties, DisplayHeader is reassigned on every read, so a
                // header set elsewhere is overwritten the next time this property is read.
                _tilgungsplan2.DisplayHeader = "Tilgungsplan";
                return _tilgungsplan2;
            }
        }

        public ToolbarItem Effektivzins => _effektivzins ??= new ToolbarItem(Module, false, "Effektivzins", Auswertung);

        public ToolbarItem Barwertkonto => _barwertkonto ??= new ToolbarItem(Module, false, "Barwertkonto", Auswertung);

        public ToolbarItem Restschuld => _restschuld ??= new ToolbarItem(Module, false, "Restschuld", Auswertung);

        public ToolbarItem ZinsTilgung => _zinsTilgung ??= new ToolbarItem(Module, false, "ZinsTilgung", Auswertung) { DisplayHeader = "Zins/Tilgung" };

        public ToolbarItem Finanzierungsplan => _finanzierungsplan ??= new ToolbarItem(Module, false, "Finanzierungsplan", Zahlungsverlauf);

        /// <summary>
        /// Each separator is its own instance with the same label; sharing one object would put the
        /// same item into the list several times.
        /// </summary>
        public ToolbarItem DruckenSeperator => _druckenSeperator ??= new ToolbarItem(Module, true, "-- Trennlinie --", null, true);

        public ToolbarItem Drucken => _drucken ??= new ToolbarItem(Module, true, "Drucken", null, true);

        #endregion
    }
}
