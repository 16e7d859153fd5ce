using System.Data;
using System.Linq;
using BLL;
using DAL;
using Xunit;

// Run with the stand-in of stubs/SqlServer started on src/DAL/Clientes.sql and tests/rows.sql.
// One class, so its tests never run in parallel: one of them changes SQLHelper.ConnectionString.
public class ClienteBLLTests
{
    static readonly string[] Linhas = { "1 Ana ana@exemplo.pt", "2 Rui rui@exemplo.pt", "3 Eva eva@exemplo.pt" };

    static string Linha(Cliente c) => c.ID + " " + c.Nome + " " + c.Email;

    [Fact]
    public void GetDadosClientesDevolveAsLinhasDaTabela()
    {
        DataTable dt = new ClienteBLL().getDadosClientes();
        Assert.Equal(Linhas, dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
    }

    [Fact]
    public void GetListaClientesDevolveCadaClientePorOrdem()
    {
        // Com uma só ligação no pool, a segunda chamada só a obtém se a primeira a fechou.
        string cs = SQLHelper.ConnectionString;
        SQLHelper.ConnectionString = cs + ";Max Pool Size=1;Connect Timeout=2";
        try
        {
            Assert.Equal(Linhas, new ClienteBLL().getListaClientes().Select(Linha));
            Assert.Equal(Linhas, new ClienteBLL().getListaClientes().Select(Linha));
        }
        finally { SQLHelper.ConnectionString = cs; }
    }

    [Fact]
    public void NavegaPelosClientesCarregados()
    {
        ClienteBLL bll = new ClienteBLL();
        Assert.Equal("0  ", Linha(bll.getPrimeiro()));
        bll.getDadosClientes();
        Assert.Equal(Linhas[0], Linha(bll.getPrimeiro()));
        Assert.Equal("0  ", Linha(bll.getAnterior()));
        Assert.Equal(Linhas[1], Linha(bll.getProximo()));
        Assert.Equal(Linhas[2], Linha(bll.getUltimo()));
        Assert.Equal("0  ", Linha(bll.getProximo()));
        Assert.Equal(Linhas[1], Linha(bll.getAnterior()));
        Assert.Equal("0  ", Linha(new ClienteBLL().getAnterior()));
    }
}
