using System;
using System.Linq;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Die Befehlszeilenargumente, mit denen das Programm gestartet wurde.
    /// </summary>
    public class CommandArguments
    {
        private static readonly Lazy<CommandArguments> _instance = new Lazy<CommandArguments>(() => new CommandArguments(Environment.GetCommandLineArgs().Skip(1).ToArray()));

        private readonly string[] _arguments;

        public CommandArguments(string[] arguments)
        {
            _arguments = arguments;
        }

        /// <summary>
        /// Die Argumente des laufenden Programms
        /// </summary>
        public static CommandArguments Instance => _instance.Value;

        /// <summary>
        /// Wurde der Schalter angegeben (ohne Beachtung der Groß-/Kleinschreibung, mit oder ohne führendes / bzw. -)
        /// </summary>
        public bool Contains(string argument)
        {
            return _arguments.Any(a => string.Equals(a.TrimStart('/', '-'), argument.TrimStart('/', '-'), StringComparison.OrdinalIgnoreCase));
        }
    }
}
