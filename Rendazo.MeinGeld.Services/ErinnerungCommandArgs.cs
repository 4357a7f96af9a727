using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;

namespace Rendazo.MeinGeld.Services
{
    /// <summary>
    /// Parameter der Commands MainCommands.CreateOrEditErinnerungCommand und DeleteErinnerungCommand:
    /// der markierte Eintrag und der Bereich, in dem er markiert ist.
    /// </summary>
    public class ErinnerungCommandArgs
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ErinnerungCommandArgs(BereichKennzeichnung bereich, IMarkablePoco item)
        {
            Bereich = bereich;
            Item = item;
        }

        /// <summary>Bereich der Kennzeichnung</summary>
        public BereichKennzeichnung Bereich { get; }

        /// <summary>Der markierte Eintrag</summary>
        public IMarkablePoco Item { get; }
    }
}
