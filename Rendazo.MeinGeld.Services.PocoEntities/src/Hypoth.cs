/*
 * Holds the backing data of one mortgage-loan record: nullable fields for each stored column,
 * string constants naming those columns, and length limits for the text columns. KreditType turns
 * the Tilgungsdarlehen, Variabel and TilgungsFrei flags into a BausteinType, and BausteinID
 * exposes HypothID through the IBaustein interface. The create and delete helpers handle the
 * HypothSonder and HypothFoerder children. They go through UnitOfWork when one is attached, and
 * otherwise work on plain objects. KreditType reads its flags through Value, so the record must be
 * loaded or filled before it is asked for its type.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Hypoth : HypothBase, Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.IBaustein, IHypothPlain
    {
        private IKreditHypoObject _hypoFest;
        private IKreditHypoObject _hypoKreditVar;
        private IKreditTilgObject _hypoTilgung;
        /// <summary>
        /// These fields back the record's columns. Almost all of them are nullable, so a column
        /// that was never set reads as null rather than as zero, false or an empty date.
        /// </summary>
        private int _hypothID;
        private int? _fPlanID;
        private bool? _variabel;
        private string _bezeichnung;
        /// <summary>
        /// Upper length for Bezeichnung. Only Bezeichnung, Institut and Verwendungszweck get such a
        /// constant; Infos and Notizen have none.
        /// </summary>
        public const int CBezeichnungMaxLength = 100;

        private string _institut;
        public const int CInstitutMaxLength = 50;

        private decimal? _nominalBetrag;
        private decimal? _nominalZins;
        private decimal? _anfangstilgungProz;
        private decimal? _anfangsTilgungDEM;
        private DateTime? _vertragAbDate;
        private DateTime? _ersteRateDate;
        private int? _vMNRatenTermin;
        private int? _ratenTermin;
        private DateTime? _verrechnungsDate;
        private int? _vMNTermin;
        private int? _termin;
        private int? _zinsfestschriebung;
        private int? _tilgFreiMonate;
        private decimal? _disagioBetrag;
        private decimal? _disagioProzent;
        private bool? _mitFinanziert;
        private bool? _kontenGebMitFinanz;
        private decimal? _kontoFuehrungsgebuehr;
        private decimal? _kreditGebuehrDEM;
        private decimal? _kreditGebuehrProz;
        private bool? _kreditgebMitFinanz;
        private bool? _kreditGebAbschlag;
        private decimal? _wertermittlung;
        private decimal? _restschuldversicherung;
        private decimal? _sonstigeGebuehren;
        private decimal? _bereitstellungsZinsen;
        private int? _bZinsfreieMonate;
        private decimal? _teilZuschlag;
        private decimal? _teilZinsZuschlag;
        private bool? _abloesung;
        private int? _abloeseDBID;
        private int? _abloeseTyp;
        private bool? _tilgungsdarlehen;
        private decimal? _vorfaelligGeb;
        private DateTime? _vorfaelligDate;
        private decimal? _cAPGebuehrDEM;
        private decimal? _cAPGebuehrProz;
        private bool? _cAPgebMitFinanz;
        private bool? _cAPGebAbschlag;
        private bool? _zinsEndfaellig;
        private string _verwendungszweck;
        public const int CVerwendungszweckMaxLength = 255;

        private string _infos;
        private string _notizen;
        private int? _hoeheErsteRate;
        private bool? _zinsKumulu;
        private bool? _bereitZinsAt;
        private bool? _tilgSofort;
        private DateTime? _tilgVerrechDate;
        private int? _tMNTermin;
        private int? _tilgTermin;
        private bool? _rateRestschuld;
        private decimal? _zinsNachFest;
        private byte? _usance;
        private decimal? _lfdGeb;
        private DateTime? _lfdGebBeginn;
        private int? _lfdGebIntervall;
        private bool? _lfdGebMitFinaz;
        private bool? _tilgungsFrei;
        private decimal? _lfdGeb2;
        private DateTime? _lfdGebBeginn2;
        private int? _lfdGebIntervall2;
        private bool? _lfdGebMitFinaz2;
        private decimal? _einGeb;
        private bool? _einGebMitFinaz;
        private bool? _einGebZuschlag;
        private decimal? _einGeb2;
        private bool? _einGebMitFinaz2;
        private bool? _einGebZuschlag2;
        private int? _ktoGebIntervall;
        /// <summary>
        /// Byte array kept under the SSMA_TimeStamp field name declared below. It is the only
        /// non-nullable, non-string value field in the list.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Column-name strings, each equal to the matching property name. Code can use them to name
        /// a field without repeating a literal that could drift from the property.
        /// </summary>
        public const string CFieldHypothID = "HypothID";
        public const string CFieldFPlanID = "FPlanID";
        public const string CFieldVariabel = "Variabel";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldInstitut = "Institut";
        public const string CFieldNominalBetrag = "NominalBetrag";
        public const string CFieldNominalZins = "NominalZins";
        public const string CFieldAnfangstilgungProz = "AnfangstilgungProz";
        public const string CFieldAnfangsTilgungDEM = "AnfangsTilgungDEM";
        public const string CFieldVertragAbDate = "VertragAbDate";
        public const string CFieldErsteRateDate = "ErsteRateDate";
        public const string CFieldVMNRatenTermin = "VMNRatenTermin";
        public const string CFieldRatenTermin = "RatenTermin";
        public const string CFieldVerrechnungsDate = "VerrechnungsDate";
        public const string CFieldVMNTermin = "VMNTermin";
        public const string CFieldTermin = "Termin";
        public const string CFieldZinsfestschriebung = "Zinsfestschriebung";
        public const string CFieldTilgFreiMonate = "TilgFreiMonate";
        public const string CFieldDisagioBetrag = "DisagioBetrag";
        public const string CFieldDisagioProzent = "DisagioProzent";
        public const string CFieldMitFinanziert = "MitFinanziert";
        public const string CFieldKontenGebMitFinanz = "KontenGebMitFinanz";
        public const string CFieldKontoFuehrungsgebuehr = "KontoFuehrungsgebuehr";
        public const string CFieldKreditGebuehrDEM = "KreditGebuehrDEM";
        public const string CFieldKreditGebuehrProz = "KreditGebuehrProz";
        public const string CFieldKreditgebMitFinanz = "KreditgebMitFinanz";
        public const string CFieldKreditGebAbschlag = "KreditGebAbschlag";
        public const string CFieldWertermittlung = "Wertermittlung";
        public const string CFieldRestschuldversicherung = "Restschuldversicherung";
        public const string CFieldSonstigeGebuehren = "SonstigeGebuehren";
        public const string CFieldBereitstellungsZinsen = "BereitstellungsZinsen";
        public const string CFieldBZinsfreieMonate = "BZinsfreieMonate";
        public const string CFieldTeilZuschlag = "TeilZuschlag";
        public const string CFieldTeilZinsZuschlag = "TeilZinsZuschlag";
        public const string CFieldAbloesung = "Abloesung";
        public const string CFieldAbloeseDBID = "AbloeseDBID";
        public const string CFieldAbloeseTyp = "AbloeseTyp";
        public const string CFieldTilgungsdarlehen = "Tilgungsdarlehen";
        public const string CFieldVorfaelligGeb = "VorfaelligGeb";
        public const string CFieldVorfaelligDate = "VorfaelligDate";
        public const string CFieldCAPGebuehrDEM = "CAPGebuehrDEM";
        public const string CFieldCAPGebuehrProz = "CAPGebuehrProz";
        public const string CFieldCAPgebMitFinanz = "CAPgebMitFinanz";
        public const string CFieldCAPGebAbschlag = "CAPGebAbschlag";
        public const string CFieldZinsEndfaellig = "ZinsEndfaellig";
        public const string CFieldVerwendungszweck = "Verwendungszweck";
        public const string CFieldInfos = "Infos";
        public const string CFieldNotizen = "Notizen";
        public const string CFieldHoeheErsteRate = "HoeheErsteRate";
        public const string CFieldZinsKumulu = "ZinsKumulu";
        public const string CFieldBereitZinsAt = "BereitZinsAt";
        public const string CFieldTilgSofort = "TilgSofort";
        public const string CFieldTilgVerrechDate = "TilgVerrechDate";
        public const string CFieldTMNTermin = "TMNTermin";
        public const string CFieldTilgTermin = "TilgTermin";
        public const string CFieldRateRestschuld = "RateRestschuld";
        public const string CFieldZinsNachFest = "ZinsNachFest";
        public const string CFieldUsance = "Usance";
        public const string CFieldLfdGeb = "LfdGeb";
        public const string CFieldLfdGebBeginn = "LfdGebBeginn";
        public const string CFieldLfdGebIntervall = "LfdGebIntervall";
        public const string CFieldLfdGebMitFinaz = "LfdGebMitFinaz";
        public const string CFieldTilgungsFrei = "TilgungsFrei";
        public const string CFieldLfdGeb2 = "LfdGeb2";
        public const string CFieldLfdGebBeginn2 = "LfdGebBeginn2";
        public const string CFieldLfdGebIntervall2 = "LfdGebIntervall2";
        public const string CFieldLfdGebMitFinaz2 = "LfdGebMitFinaz2";
        public const string CFieldEinGeb = "EinGeb";
        public const string CFieldEinGebMitFinaz = "EinGebMitFinaz";
        public const string CFieldEinGebZuschlag = "EinGebZuschlag";
        public const string CFieldEinGeb2 = "EinGeb2";
        public const string CFieldEinGebMitFinaz2 = "EinGebMitFinaz2";
        public const string CFieldEinGebZuschlag2 = "EinGebZuschlag2";
        public const string CFieldKtoGebIntervall = "KtoGebIntervall";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        private bool lockFPlanMaster = false;

        private FPlanMaster _fPlanMaster;

        /// <summary>
        /// Child rows of this loan. DeleteHypothFoerder and DeleteHypothSonder reach them through
        /// the HypothFoerders and HypothSonders properties rather than through these fields.
        /// </summary>
        private FixupCollection<HypothFoerder> _hypothFoerders;

        private FixupCollection<HypothSonder> _hypothSonders;

        private bool _settingFK = false;

        /// <summary>
        /// The loan's own key serves as its IBaustein id, so a Baustein and its Hypoth carry the
        /// same number.
        /// </summary>
        public int BausteinID => this.HypothID;

        /// <summary>
        /// Classifies the loan by checking three flags in a fixed order: Tilgungsdarlehen first,
        /// then Variabel, then TilgungsFrei. Each flag is read through Value, so every flag a path
        /// reaches must hold a value. TilgungsFrei is read only for variable loans that are not
        /// Tilgungsdarlehen, and Variabel is not read at all once Tilgungsdarlehen is true.
        /// </summary>
        public Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.BausteinType KreditType
        {
            get
            {
                // Tilgungsdarlehen overrides the other two flags. For example, Tilgungsdarlehen
                // true with Variabel true and TilgungsFrei true still yields
                // HypothekTilgungsdarlehen.
                if (this.Tilgungsdarlehen.Value)
                {
                    return Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.BausteinType.HypothekTilgungsdarlehen;
                }
                // Note the mapping: Variabel true without TilgungsFrei yields HypothekVariableDarlehen,
                // while Variabel false yields HypothekDarlehen below. Callers depend on this exact
                // pairing, so swapping the branches changes the type of every stored loan.
                if (this.Variabel.Value && !this.Tilgungsdarlehen.Value && !this.TilgungsFrei.Value)
                {
                    return Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.BausteinType.HypothekVariableDarlehen;
                }
                // Reached only when Tilgungsdarlehen is false, so any non-variable loan maps to
                // HypothekDarlehen without TilgungsFrei being read.
                if (!this.Variabel.Value)
                {
                    return Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.BausteinType.HypothekDarlehen;
                }
                // Only variable, non-Tilgungsdarlehen loans get this far. With TilgungsFrei true,
                // as in Variabel true, Tilgungsdarlehen false, TilgungsFrei true, the result is
                // HypothekTilgungsfreiesDarlehen.
                if (this.Variabel.Value && !this.Tilgungsdarlehen.Value && this.TilgungsFrei.Value)
                {
                    return Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.BausteinType.HypothekTilgungsfreiesDarlehen;
                }

                return Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.BausteinType.HypothekDarlehen; // Default Fall für nicht unterstützte!
            }
        }

        /// <summary>
        /// Makes a new HypothSonder. When a UnitOfWork is attached, that UnitOfWork creates it;
        /// otherwise the method returns a plain instance. It is virtual, so a subclass can change
        /// how children are built.
        /// </summary>
        protected virtual HypothSonder CreateHypothSonder()
        {
            if (UnitOfWork != null)
            {
                return UnitOfWork.CreateObject<HypothSonder>();
            }

            return new HypothSonder();
        }

        /// <summary>
        /// Same pattern as CreateHypothSonder, applied to HypothFoerder: the UnitOfWork creates the
        /// object when present, otherwise a plain instance is returned.
        /// </summary>
        protected virtual HypothFoerder CreateHypothFoerder()
        {
            if (UnitOfWork != null)
            {
                return UnitOfWork.CreateObject<HypothFoerder>();
            }

            return new HypothFoerder();
        }

        /// <summary>
        /// Unlinks every HypothSonder from this loan. Each one is also deleted through its
        /// repository, but only if a UnitOfWork supplied one; with no UnitOfWork the children are
        /// just unlinked, not deleted.
        /// </summary>
        protected virtual void DeleteHypothSonder()
        {
            // Stays null when no UnitOfWork is attached, and that null is what skips the Delete
            // call inside the loop.
            IEntityRepository<HypothSonder> repository = null;

            if (UnitOfWork != null)
            {
                repository = UnitOfWork.GetRepository<HypothSonder>();
            }

            // ToList takes a snapshot first, so the loop is not affected if clearing Hypoth
            // changes HypothSonders while it runs.
            foreach (var hypothSonder in HypothSonders.ToList())
            {
                // The back-reference is cleared before Delete, so the repository receives a child
                // that no longer points at this loan.
                hypothSonder.Hypoth = null;

                if (repository != null)
                {
                    repository.Delete(hypothSonder);
                }
            }
        }

        /// <summary>
        /// Mirror of DeleteHypothSonder for HypothFoerders: each child is unlinked, then deleted
        /// only when a repository was obtained from the UnitOfWork.
        /// </summary>
        protected virtual void DeleteHypothFoerder()
        {
            IEntityRepository<HypothFoerder> repository = null;

            if (UnitOfWork != null)
            {
                repository = UnitOfWork.GetRepository<HypothFoerder>();
            }

            // Iterates over a copy for the same reason as in DeleteHypothSonder: setting Hypoth to
            // null must not disturb the enumeration of HypothFoerders.
            foreach (var hypothFoerder in HypothFoerders.ToList())
            {
                hypothFoerder.Hypoth = null;

                if (repository != null)
                {
                    repository.Delete(hypothFoerder);
                }
            }
        }
    }
}
