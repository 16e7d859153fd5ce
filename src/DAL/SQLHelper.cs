using System.Data;
using System.Data.SqlClient;

namespace DAL
{
    public class SQLHelper
    {
        // Ligação ao SQL Server (SQL login, sem encriptação).
        public static string ConnectionString = "Data Source=localhost;User ID=sa;Password=sa;Encrypt=False";

        // devolve o resultado da consulta numa DataTable
        public DataTable GetDados(string sql)
        {
            DataTable dt = new DataTable();
            using (SqlDataAdapter da = new SqlDataAdapter(sql, ConnectionString))
            {
                da.Fill(dt);
            }
            return dt;
        }

        // devolve um leitor aberto; fechar o leitor fecha a ligação
        public SqlDataReader ExecuteDataReader(string sql)
        {
            SqlConnection con = new SqlConnection(ConnectionString);
            con.Open();
            return new SqlCommand(sql, con).ExecuteReader(CommandBehavior.CloseConnection);
        }
    }
}
