using System;
using System.Text;
using NLua;

namespace LuaScript
{
    /// <summary>
    /// Un interpréteur Lua : charge des scripts et appelle leurs fonctions globales.
    /// </summary>
    public class LuaMain
    {
        protected Lua lua = new Lua();

        public LuaMain()
        {
            // Les scripts et leurs chaînes sont en UTF-8.
            lua.State.Encoding = Encoding.UTF8;
        }

        /// <summary>
        /// Exécute le fichier script dans l'interpréteur.
        /// </summary>
        public void chargeScript(string path)
        {
            lua.DoFile(path);
        }

        /// <summary>
        /// Appelle la fonction globale et renvoie ses résultats, ou null quand elle n'en renvoie aucun.
        /// </summary>
        public Object[] call(string function, params Object[] args)
        {
            Object[] results = lua.GetFunction(function).Call(args);
            if (results == null || results.Length == 0)
                return null;
            return results;
        }
    }
}
