// Stand-in for the legacy VB6 user component: it keeps the id of the current user.
namespace Due_UtenteCollector
{
    public class ClsUtente
    {
        private int _idUtente;

        public int get_idUtente()
        {
            return _idUtente;
        }

        public void set_idUtente(int idUtente)
        {
            _idUtente = idUtente;
        }
    }
}
