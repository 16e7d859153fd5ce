/*
 * Loads the Clientes table either as a list of Cliente objects read through a data reader, or as a
 * cached DataTable walked one row at a time. getDadosClientes fills the shared dt that
 * getPrimeiro, getProximo, getAnterior and getUltimo read, so it must run first; until then they
 * see the empty table from the constructor. Those four share the row index i, and each returns a
 * new Cliente that keeps default values when the move is not possible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DAL;

namespace BLL
{
    public class ClienteBLL
    {
        public SQLHelper _dal;
        /// <summary>
        /// Starts empty, so the navigation methods find zero rows until getDadosClientes replaces
        /// it.
        /// </summary>
        DataTable dt;

        /// <summary>
        /// Index of the current row in this instance's dt.
        /// </summary>
        int i = 0;

        // construtor
        public ClienteBLL()
        {
            dt = new DataTable();
            _dal = new SQLHelper();
        }

        // obtem dados da tabela ( faz uma consulta no BD e armazena na varíavel local)
        public DataTable getDadosClientes()
        {
            try
            {
                string sql = "Select * from Clientes";
                // Replacing dt here leaves i as it was; getPrimeiro and getUltimo set it
                // explicitly.
                dt = _dal.GetDados(sql);
                return dt;

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<Cliente> getListaClientes()
        {
           
            SqlDataReader dr;
            List<Cliente> listaClientes = new List<Cliente>();

            try
            {
                string sql = "Select * from Clientes";
                // Fechar o leitor fecha também a ligação.
                using (dr = _dal.ExecuteDataReader(sql))
                while (dr.Read())
                {
                    Cliente c = new Cliente();
                    // Columns are read by position, so the query's column order must be ID, Nome,
                    // Email; GetString throws on a NULL value.
                    c.ID = dr.GetInt32(0);
                    c.Nome = dr.GetString(1);
                    c.Email = dr.GetString(2);
                   
                    listaClientes.Add(c);
                }

                return listaClientes;

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }




        public Cliente getPrimeiro()
        {

            try
            {
                Cliente c = new Cliente();

              
                // On an empty table i is left unchanged and the returned Cliente keeps ID 0 with
                // null Nome and Email.
                if (dt.Rows.Count > 0)
                {
                    i = 0; // indice do registo actual = 0
                    c.ID = Convert.ToInt32(dt.Rows[i]["ID"].ToString());
                    c.Nome = dt.Rows[i]["Nome"].ToString();
                    c.Email = dt.Rows[i]["Email"].ToString();
                }

                return c; // retorna o objecto cliente
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        public Cliente getProximo()
        {

            try
            {
                Cliente c = new Cliente();

                // Advances only while a row follows: with 3 rows and i = 2 the check 2 < 2 fails,
                // so i stays and an empty Cliente is returned.
                if (i < (dt.Rows.Count - 1))
                {
                    i++; // incrementa o indice do registo actual
                    c.ID = Convert.ToInt32(dt.Rows[i]["ID"].ToString());
                    c.Nome = dt.Rows[i]["Nome"].ToString();
                    c.Email = dt.Rows[i]["Email"].ToString();
                }



                return c;
            }
            catch (Exception ex)
            {

                throw ex;
            }



        }

        public Cliente getAnterior()
        {

            try
            {
                Cliente c = new Cliente();

                // At the first row i stays 0 and the caller gets an empty Cliente rather than the
                // current row.
                if (i > 0)
                {
                    i--; // decrementa o indice do registo actual
                    c.ID = Convert.ToInt32(dt.Rows[i]["ID"].ToString());
                    c.Nome = dt.Rows[i]["Nome"].ToString();
                    c.Email = dt.Rows[i]["Email"].ToString();
                }

                return c;
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        public Cliente getUltimo()
        {

            try
            {
                Cliente c = new Cliente();

                if (dt.Rows.Count > 0)
                {
                    // With 5 rows this sets i to 4, so a following getProximo returns an empty
                    // Cliente until getAnterior moves back.
                    i = dt.Rows.Count - 1; // indice do registo actual = ao último registo da tabela
                    c.ID = Convert.ToInt32(dt.Rows[i]["ID"].ToString());
                    c.Nome = dt.Rows[i]["Nome"].ToString();
                    c.Email = dt.Rows[i]["Email"].ToString();
                }


                return c;
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
    }
}
