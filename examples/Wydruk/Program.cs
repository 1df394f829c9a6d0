// Ten program stoi w miejscu drukarki: PrintDocument w Mono nie drukuje bez zainstalowanej drukarki,
// więc każda strona to biała bitmapa A4, a gotowe strony są zapisywane jako strona1.png, strona2.png, ...
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using Additional;

namespace Wydruk
{
    class Program
    {
        /// <summary>
        /// Nazwa drukowanego pliku
        /// </summary>
        private static string plik;

        /// <summary>
        /// Linie drukowanego pliku
        /// </summary>
        private static string[] linie;

        /// <summary>
        /// Indeks linii, od której zacznie się następna strona
        /// </summary>
        private static int nastepnaLinia;

        private static readonly Font czcionka = new Font("DejaVu Sans", 10);

        /// <summary>
        /// Obsługa zdarzenia PrintPage, tak jak w formularzu
        /// </summary>
        private static void DrukujStrone(object sender, PrintPageEventArgs e)
        {
            var wydruk = new Drukowanie(e.Graphics, e.MarginBounds.Left, e.MarginBounds.Top, czcionka, (int)czcionka.GetHeight(e.Graphics), e.PageBounds.Bottom - e.MarginBounds.Bottom, e);
            wydruk.DrukujNaglowek("Wydruk pliku " + Path.GetFileName(plik));
            for (; nastepnaLinia < linie.Length; nastepnaLinia++)
            {
                string tekst = wydruk.DzielWiersz(linie[nastepnaLinia]);
                if (wydruk.KtoraBiezacaLinia > 1 && wydruk.KtoraBiezacaLinia + tekst.Split('\n').Length > wydruk.IloscLinii)
                {
                    wydruk.NastStrona = true;
                    return;
                }
                wydruk.DrukujNapis(tekst);
            }
            wydruk.DrukujDlugaLinie(e.PageBounds);
            wydruk.KoniecDrukowania(true);
        }

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Użycie: mono Wydruk.exe plik.txt");
                return 1;
            }
            plik = args[0];
            linie = File.ReadAllLines(plik);
            int strony = 0;
            bool dalej;
            do
            {
                using (var strona = new Bitmap(827, 1169))
                using (var g = Graphics.FromImage(strona))
                {
                    g.Clear(Color.White);
                    var e = new PrintPageEventArgs(g, new Rectangle(100, 100, 627, 969), new Rectangle(Point.Empty, strona.Size), new PageSettings());
                    DrukujStrone(null, e);
                    strona.Save("strona" + ++strony + ".png", ImageFormat.Png);
                    dalej = e.HasMorePages;
                }
            } while (dalej);
            Console.WriteLine("Zapisano stron: " + strony);
            return 0;
        }
    }
}
