using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;

// Geral As informações sobre um assembly são controladas pelo
// conjunto de atributos. Altere estes valores de atributo para modificar as informações 
// associadas com um assembly.

// Examinar os valores dos atributos do assembly

[assembly: AssemblyTitle("BLL")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("BLL")]
[assembly: AssemblyCopyright("Copyright ©  2021")]
[assembly: AssemblyTrademark("")]

//A definição do valor False como o atributo ComVisible tornará os componentes 
//desse assembly invisíveis para componentes COM.  Caso precise acessar um tipo neste assembly
//a partir do COM, defina o atributo ComVisible como True nesse tipo.
[assembly: ComVisible(false)]

//A linha a seguir será exibida apenas se este projeto for exposto para COM
[assembly: Guid("72e54147-7a3a-4e7b-b7f5-1e73aa194a03")]

// Informações de versão de um assembly consistem nos 4 valores a seguir:
//
//      Versão Principal
//      Versão Secundária
//      Número da Versão
//      Revisão
//

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
