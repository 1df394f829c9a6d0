using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Additional
{
    /// <summary>
    /// Draws one page onto G from a fixed start position and keeps a line count, which callers
    /// compare with IloscLinii to decide when to start a new page.
    /// </summary>
    public class Drukowanie
    {
        /// <summary>
        /// Wskaźnik wykorzystywany do wykonywania czynności rysowania za pośrednictwem obiektu Graphics
        /// </summary>
        protected Graphics G;

        /// <summary>
        /// Aktualne położenie w osi X
        /// </summary>
        protected int PozycjaX;

        /// <summary>
        /// Aktualne położenie w osi Y
        /// </summary>
        protected int PozycjaY;

        /// <summary>
        /// Wskazuje czcionkę
        /// </summary>
        protected Font Czcionka;

        /// <summary>
        /// Wysokość wiersza
        /// </summary>
        protected int WysokoscWiersza;

        /// <summary>
        /// Wskazuje kolor czcionki
        /// </summary>
        protected Brush KolorCzcionki;

        /// <summary>
        /// Wysokość dolnego marginesu
        /// </summary>
        protected int MarginBottom;

        /// <summary>
        /// Wskazuje, ile da się wydrukować na jednej stronie
        /// </summary>
        protected int IleLinii;

        /// <summary>
        /// Określa, która linia jest aktualna
        /// </summary>
        protected double KtoraLinia;

        /// <summary>
        /// Zawiera argumenty zdarzeń drukowania
        /// </summary>
        protected PrintPageEventArgs ArgumentyDrukowania;

        /// <summary>
        /// Oznacza koniec drukowania
        /// </summary>
        /// <param name="wartosc">Sprawdza, czy już wszystkie wyniki zostały wydrukowane.</param>
        public void KoniecDrukowania(bool wartosc)
        {
            // The line counter is reset whether or not printing ends, so the next page always
            // counts from zero.
            if (wartosc)
            {
                ArgumentyDrukowania.HasMorePages = false;
            }
            KtoraLinia = 0;
        }

        /// <summary>
        /// Mówi o tym, czy nastąpi drukowanie kolejnej strony
        /// </summary>
        public bool NastStrona
        {
            set
            {
                ArgumentyDrukowania.HasMorePages = value;
            }
        }

        /// <summary>
        /// Zwraca ilość linii, jaką da się wydrukować na 1 stronie
        /// </summary>
        public int IloscLinii
        {
            get
            {
                return IleLinii;
            }
        }

        /// <summary>
        /// Sprawdza i określa, która linia jest aktualna
        /// </summary>
        public double KtoraBiezacaLinia
        {
            get
            {
                // The fraction is dropped, so 2.5 counted lines reads as 2.
                return (int)KtoraLinia;
            }
            set
            {
                KtoraLinia = value;
            }
        }

        /// <summary>
        /// Konstruktor obiektu
        /// </summary>
        /// <param name="g">Wskaźnik na obszar Canvasu</param>
        /// <param name="pozycjaX">Współrzędna X</param>
        /// <param name="pozycjaY">Współrzędna Y</param>
        /// <param name="czcionka">Czcionka wykorzystywana do pisania</param>
        /// <param name="wysokoscWiersza">Wysokość wiersza</param>
        /// <param name="marginBottom">Wysokość marginesu dolnego</param>
        /// <param name="argumentyDrukowania">Argumenty drukowania</param>
        public Drukowanie(Graphics g, int pozycjaX, int pozycjaY, Font czcionka, int wysokoscWiersza, int marginBottom, PrintPageEventArgs argumentyDrukowania)
        {
            G = g;
            PozycjaX = pozycjaX;
            PozycjaY = pozycjaY;
            Czcionka = czcionka;
            WysokoscWiersza = wysokoscWiersza;
            MarginBottom = marginBottom;
            KolorCzcionki = Brushes.Black;
            KtoraLinia = 0;
            ArgumentyDrukowania = argumentyDrukowania;
            // This must run after ArgumentyDrukowania and WysokoscWiersza are set. A zero row
            // height throws. For example, a margin height of 900 with a row height of 20 gives 45
            // lines.
            ObliczIleLiniiNaStrone();
        }

        /// <summary>
        /// Wydrukowanie nagłówka strony
        /// </summary>
        /// <param name="tytul">Zawiera nagłówek</param>
        public void DrukujNaglowek(string tytul)
        {
            G.DrawString(tytul, Czcionka, Brushes.Black, PozycjaX, PozycjaY);
            // Moves down 5 pixels more than a row but counts only one line, so IleLinii
            // overestimates what fits.
            PozycjaY += WysokoscWiersza + 5;
            KtoraLinia++;
        }

        /// <summary>
        /// Wykorzystywane do określenia, ile wyników mieści się na jednej stronie
        /// </summary>
        private void ObliczIleLiniiNaStrone()
        {
            IleLinii = ArgumentyDrukowania.MarginBounds.Height / WysokoscWiersza;
        }

        /// <summary>
        /// Dodaje pustą linię - wstawia przestrzeń
        /// </summary>
        public void WstawPrzestrzen()
        {
            PozycjaY += WysokoscWiersza + 5;
            KtoraLinia++;
        }

        /// <summary>
        /// Wstawia linię
        /// </summary>
        /// <param name="dlugosc">Określa długość linii</param>
        public void DrukujLinie(int dlugosc)
        {
            // Neither moves PozycjaY nor counts a line.
            G.DrawLine(Pens.Black, PozycjaX, PozycjaY, PozycjaX + dlugosc, PozycjaY);
        }

        /// <summary>
        /// Drukuje napis
        /// </summary>
        /// <param name="liniaDrukowana">Tekst drukowany</param>
        public void DrukujNapis(string liniaDrukowana)
        {
            // Each piece split on '\n' is one printed line. A null argument throws.
            string[] tablicaLinii = liniaDrukowana.Split('\n');
            foreach (string linia in tablicaLinii)
            {
                G.DrawString(linia, Czcionka, KolorCzcionki, PozycjaX, PozycjaY);
                PozycjaY += WysokoscWiersza;
                KtoraLinia++;
            }
            // A half-row gap follows each block. For example, "a\nb" adds 2.5 to the count.
            PozycjaY += WysokoscWiersza / 2;
            KtoraLinia += 0.5;
        }

        /// <summary>
        /// Drukuje dłuższą linię, wzdłuż szerokości drukowania
        /// </summary>
        /// <param name="obszarWydruku">Rozmiary do drukowania</param>
        public void DrukujDlugaLinie(Rectangle obszarWydruku)
        {
            // The line ends PozycjaX short of the area's width, mirroring the left indent.
            G.DrawLine(Pens.Black, PozycjaX, PozycjaY, obszarWydruku.Width - PozycjaX, PozycjaY);
        }

        /// <summary>
        /// Dzielenie wierszy
        /// </summary>
        /// <param name="tekst">Zwraca podzielony tekst</param>
        /// <returns>Podzielony tekst</returns>
        public string DzielWiersz(string tekst)
        {
            var Dlugosc = ArgumentyDrukowania.Graphics.MeasureString(tekst, Czcionka).Width;
            // Uses the average character width, so narrow or wide glyphs make the per-line
            // character count approximate. For example, 800 px over 100 characters with a 500 px
            // margin gives 62 characters per line.
            var SredniRozmiarZnaku = Dlugosc / tekst.Length;
            int IleZnakowNaLinie = (int)(ArgumentyDrukowania.MarginBounds.Width / SredniRozmiarZnaku);
            if (Dlugosc < ArgumentyDrukowania.MarginBounds.Width) return tekst;
            string pozostalaCzesc = tekst;
            tekst = "";
            int IndeksOstatniejSpacji, dlugoscDoSpacji;
            do
            {
                // Breaks at the last space within the allowed width. With no space there, the word
                // is cut hard.
                IndeksOstatniejSpacji = pozostalaCzesc.Substring(0, IleZnakowNaLinie).LastIndexOf(' ');
                dlugoscDoSpacji = IndeksOstatniejSpacji != -1 ? Math.Min(IndeksOstatniejSpacji, IleZnakowNaLinie) : IleZnakowNaLinie;
                tekst += pozostalaCzesc.Substring(0, dlugoscDoSpacji) + "\n";
                // Leading spaces are dropped so a continuation line doesn't start indented.
                pozostalaCzesc = pozostalaCzesc.Substring(dlugoscDoSpacji).TrimStart(' ');
            } while (pozostalaCzesc.Length > IleZnakowNaLinie);
            // The last piece is appended with any '\n' removed, so the result never ends with a
            // newline.
            tekst += pozostalaCzesc.Replace("\n", "");
            return tekst;
        }
    }
}
