/*
 * Holds one client's ID, Nome and Email as read from the Clientes table, with no checks in the
 * setters.
 */
namespace BLL
{
    public class Cliente
    {
        private int _ID;
        private string _Nome;
        private string _Email;

        public int ID
        {
            set => _ID = value;
            get => _ID;
        }

        public string Nome
        {
            set => _Nome = value;
            get => _Nome;
        }

        public string Email
        {
            set => _Email = value;
            get => _Email;
        }

    }
}
