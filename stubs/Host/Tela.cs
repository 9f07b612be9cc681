// Stand-in for the phone platform's screen: shows the app's pages as text, as a platform would
// show them (platform-enabled, with Appearing and Disappearing), and taps them.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Xamarin.Forms;

namespace Host
{
    public class Tela
    {
        List<Page> vistas = new List<Page>();

        /// <summary>
        /// The pages shown: the main page, its open page, and that page's open tab.
        /// </summary>
        public List<Page> Atualizar()
        {
            var cadeia = new List<Page>();
            for (var pagina = Application.Current.MainPage; pagina != null; pagina = (pagina as IPageContainer<Page>)?.CurrentPage)
                cadeia.Add(pagina);

            foreach (var pagina in vistas.Except(cadeia))
                pagina.SendDisappearing();
            foreach (var pagina in cadeia)
            {
                // A phone platform sets IsPlatformEnabled when it attaches a native renderer; here
                // the flag is set with no renderer behind it.
                pagina.IsPlatformEnabled = true;
                pagina.SendAppearing();
            }
            return vistas = cadeia;
        }

        public string Texto()
        {
            var cadeia = Atualizar();
            var tela = new StringBuilder();
            var aberta = cadeia.FirstOrDefault(p => !(p is NavigationPage)) ?? cadeia.Last();
            tela.AppendLine("==== " + aberta.Title);
            if (aberta is TabbedPage abas)
                tela.AppendLine(string.Join(" | ", abas.Children.Select(a => a == abas.CurrentPage ? "[" + a.Title + "]" : a.Title)));
            foreach (var item in cadeia.SelectMany(p => p.ToolbarItems))
                tela.AppendLine("<" + item.Text + ">");
            // Unlike a real screen, only buttons, labels, entries and list rows are written out,
            // and a row that is not a TextCell shows as a bare dash.
            foreach (var elemento in cadeia.Last().Descendants())
            {
                switch (elemento)
                {
                    case Button botao: tela.AppendLine("[" + botao.Text + "]"); break;
                    case Label rotulo: tela.AppendLine(rotulo.Text); break;
                    case InputView campo: tela.AppendLine("  ____ " + campo.Text); break;
                    case ListView lista:
                        foreach (var celula in lista.TemplatedItems)
                            tela.AppendLine("  - " + (celula as TextCell)?.Text);
                        break;
                }
            }
            return tela.ToString();
        }

        /// <summary>
        /// Taps the button, toolbar item, tab or list row with this text; "voltar" goes back, and
        /// "Label=text" types into the entry under that label.
        /// </summary>
        public bool Tocar(string linha)
        {
            var cadeia = Atualizar();
            var navegacao = cadeia[0].Navigation;
            if (linha == "voltar")
            {
                if (navegacao.NavigationStack.Count < 2)
                    return false;
                navegacao.PopAsync();
                return true;
            }

            var elementos = cadeia.Last().Descendants().ToList();
            var igual = linha.IndexOf('=');
            if (igual > 0)
            {
                var rotulo = elementos.FindIndex(e => (e as Label)?.Text == linha.Substring(0, igual));
                var campo = elementos.Skip(rotulo + 1).OfType<InputView>().FirstOrDefault();
                if (rotulo < 0 || campo == null)
                    return false;
                campo.Text = linha.Substring(igual + 1);
                return true;
            }

            var aba = cadeia.OfType<TabbedPage>().SelectMany(a => a.Children).FirstOrDefault(a => a.Title == linha);
            if (aba != null)
            {
                ((TabbedPage)aba.Parent).CurrentPage = aba;
                return true;
            }
            var item = cadeia.SelectMany(p => p.ToolbarItems).FirstOrDefault(i => i.Text == linha);
            if (item != null)
            {
                ((IMenuItemController)item).Activate();
                return true;
            }
            foreach (var elemento in elementos)
            {
                if (elemento is Button botao && botao.Text == linha)
                {
                    botao.SendClicked();
                    return true;
                }
                if (elemento is ListView lista)
                {
                    var celula = lista.TemplatedItems.FirstOrDefault(c => (c as TextCell)?.Text == linha);
                    if (celula != null)
                    {
                        lista.NotifyRowTapped(lista.TemplatedItems.IndexOf(celula), celula);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Waits until the screen stops changing and no loader is open, and gives its text.
        /// </summary>
        public string Esperar()
        {
            string antes = null, agora;
            // The text is polled every 200 ms until two reads match and no loader is open, with no
            // time limit.
            while ((agora = Texto()) != antes || Carregando.Aberto)
            {
                antes = agora;
                Thread.Sleep(200);
            }
            return agora;
        }
    }
}
