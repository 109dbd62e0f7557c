// Stand-in for DATEV's master-data service (Stammdatendienst), which is not available here: it
// reads the recipients (Adressaten) from a plain file whose path the environment variable
// DATEV_STAMMDATEN gives, one recipient a line: id;name;number[;number...] (# starts a comment).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Datev.Stammdatendienst
{
    public class Adressat
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public IList<string> Telefonnummern { get; set; }
    }

    public static class AdressatenDienst
    {
        public const string PathVariable = "DATEV_STAMMDATEN";

        /// <summary>
        /// Throws FileNotFoundException when the variable is unset or the file is missing.
        /// </summary>
        public static IEnumerable<Adressat> Lesen()
        {
            string path = Environment.GetEnvironmentVariable(PathVariable);
            if (string.IsNullOrEmpty(path))
                throw new FileNotFoundException(PathVariable + " is not set");
            if (!File.Exists(path))
                throw new FileNotFoundException(PathVariable + " names no file", path);
            return File.ReadAllLines(path)
                .Where(line => line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
                .Select(line => line.Split(';'))
                .Select(f => new Adressat { Id = f[0].Trim(), Name = f.Length > 1 ? f[1].Trim() : string.Empty, Telefonnummern = f.Skip(2).Select(n => n.Trim()).ToList() })
                .ToList();
        }
    }
}
