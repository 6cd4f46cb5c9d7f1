/*
 * Reads temperature readings from temperatura.csv, a semicolon-separated file whose first line is
 * skipped as a header and whose third field holds an integer reading. The average, minimum,
 * maximum and the number of readings at or above 90 are computed twice from the same list, once
 * with explicit loops and once with LINQ. The file is then read again, pairing each reading with a
 * time built from its first two fields, so that the minimum and maximum can be reported with the
 * time they occurred.
 */
namespace Temperatura
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    class Program
    {
        static void Main(string[] args)
        {
            var listInt = new List<int>();


            using (var sr = new StreamReader("temperatura.csv"))
            {
                // The header line is consumed here, so parsing starts on the second line.
                sr.ReadLine();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] czesci = line.Split(';');
                    int wartosc = 0;
                    // Rows with fewer than three fields are skipped; for example "14;05;88" splits
                    // into "14", "05" and "88", giving the reading 88.
                    if (czesci.Count() > 2)
                    {
                        try
                        {
                            wartosc = int.Parse(czesci[2]);
                            listInt.Add(wartosc);
                        }
                        catch (FormatException e)
                        {
                            // A third field that is not a number only prints the exception
                            // message, so listInt holds just the readings that parsed.
                            Console.WriteLine("Blad w linii .... : "+e.Message);
                        }
                    }
                }
            }

            Console.WriteLine("Kod \"klasyczny\"");
            // A decimal sum keeps the fraction in the average: readings 80 and 85 give 82.5, not
            // the 82 of integer division.
            decimal suma = 0;
            foreach (var v in listInt)
            {
                suma += v;
            }
            Console.WriteLine("Srednia: " + suma / listInt.Count);
            Console.WriteLine("Srednia: " + (suma / listInt.Count).ToString("N2"));

            var ileKritical = 0;
            // Starting min and max at the first element means at least one reading must have
            // parsed.
            int min = listInt[0], max = listInt[0];
            for (int i = 0; i < listInt.Count; i++)
            {
                var wart = listInt[i];
                if (wart < min) min = wart;
                if (wart > max) max = wart;
                // The alarm threshold is inclusive, so a reading of exactly 90 is counted.
                if (wart >= 90) ileKritical++;
            }

            Console.WriteLine("Minimum: " + min);
            Console.WriteLine("Maksimum: " + max);
            Console.WriteLine("Ilosc pomiarow powyzej temp. alarmowej: " + ileKritical);

            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("Kod \"Lambda\"");
            // Average returns a double; with the N2 format it shows the same figure as the decimal
            // result above.
            Console.WriteLine("Srednia: " + listInt.Average().ToString("N2"));
            Console.WriteLine("Minimum: " + listInt.Min());
            Console.WriteLine("Maksimum: " + listInt.Max());
            Console.WriteLine("Ilosc pomiarow powyzej temp. alarmowej: " + listInt.Count(x => x >= 90));

            var listTuple = new List<Tuple<DateTime, int>>();

            using (var sr = new StreamReader("temperatura.csv"))
            {
                sr.ReadLine();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] czesci = line.Split(';');
                    int wartosc = 0;
                    if (czesci.Count() > 2)
                    {
                        // Fields 0 and 1 become the hour and minute on today's date with zero
                        // seconds, so "14;05;88" becomes 14:05:00 today.
                        var dat = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, int.Parse(czesci[0]), int.Parse(czesci[1]), 0);
                        // A reading is stored only when its value parses, matching the first loop.
                        if (int.TryParse(czesci[2], out wartosc))
                            listTuple.Add(Tuple.Create(dat, wartosc));
                    }
                }
            }

            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("Tuple, kod \"Lambda\"");
            Console.WriteLine("Srednia: " + listTuple.Average(a => a.Item2).ToString("N2"));
            // FirstOrDefault returns the earliest row in file order that holds the minimum, so
            // ties go to the first occurrence.
            var minInTuple = listTuple.FirstOrDefault(a => a.Item2 == listTuple.Min(x => x.Item2));
            Console.WriteLine("Minimum: " + minInTuple.Item2+", godz.: "+minInTuple.Item1.ToLongTimeString());
            Console.WriteLine("Minimum: " + minInTuple.Item2 + ", godz.: " + minInTuple.Item1.ToString("yyyy-MM-dd HH:mm"));
            var maxInTuple = listTuple.FirstOrDefault(a => a.Item2 == listTuple.Max(x => x.Item2));
            Console.WriteLine("Maksimum: " + maxInTuple.Item2 + ", godz.: " + maxInTuple.Item1.ToLongTimeString());
            Console.WriteLine("Maksimum: " + maxInTuple.Item2 + ", godz.: " + maxInTuple.Item1.ToString("yyyy-MM-dd HH:mm"));
            // This count uses listInt from the first pass, not the tuples.
            Console.WriteLine("Ilosc pomiarow powyzej temp. alarmowej: " + listInt.Count(x => x >= 90));


            // Waiting for a key keeps the console window open after the output.
            Console.ReadKey();
        }
    }
}
