/*
 * Classifies spreadsheet cells as person names or position titles in two experimental ways that
 * share this class's static state. Main runs only NERTest, which tags cells from three org-chart
 * columns with a Stanford CRF model, counts PERSON against O tokens, retries weak results after
 * splitting camel case and writes one CSV row per cell. HammingDistanceTest instead builds
 * first-name, last-name and title gazetteers and passes them to FuzzyMatch, which scores cells by
 * normalized Levenshtein similarity. The static stopwatches must be created, as
 * HammingDistanceTest does, before FuzzyMatch or FuzzyMatchTesting start them.
 */
using MasterConsole.Code;
using System;

using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;
using System.IO;

using FuzzyString;

using edu.stanford.nlp.ie;
using edu.stanford.nlp.ie.crf;
using edu.stanford.nlp.io;
using edu.stanford.nlp.ling;
using edu.stanford.nlp.sequences;
using edu.stanford.nlp.util;
using edu.stanford.nlp.trees;


namespace MasterConsole
{
    partial class Program
    {
        /// <summary>
        /// Shared timers that accumulate elapsed time over repeated Start/Stop pairs across all
        /// processed strings; they stay null until HammingDistanceTest assigns them, so the
        /// matching methods that start them depend on that call coming first.
        /// </summary>
        public static Stopwatch HammingWatch;
        public static Stopwatch JaccardWatch;
        public static Stopwatch JaroWatch;
        public static Stopwatch JaroWinklerWatch;
        public static Stopwatch LevenshteinWatch;
        public static Stopwatch LCSubsequenceWatch;
        public static Stopwatch LCSubstringWatch;
        public static Stopwatch NLevenshteinWatch;
        public static Stopwatch ROWatch;
        public static Stopwatch SDWatch;
        public static Stopwatch TanimotoWatch;

        /// <summary>
        /// Arguments are ignored; NERTest runs with its default empty string, which selects the
        /// batch spreadsheet path rather than the single-string path.
        /// </summary>
        static void Main(string[] args)
        {
            NERTest();
        }

        /// <summary>
        /// Inserts a space before every uppercase letter except one at the very start, e.g.
        /// "JohnSmith" becomes "John Smith" and "ABC" becomes "A B C"; an empty string returns
        /// empty, and a null input throws when foreach reads it.
        /// </summary>
        public static string SplitOnCase(string input)
        {
            string splitString = "";

            foreach(char c in input) {
                // The length check keeps a leading capital from getting a space in front of it.
                if (char.IsUpper(c) && splitString.Length > 0)
                    splitString += " " + c;
                else
                    splitString += c;
            }

            return splitString;
        }

        public static void SharpNLPTest()
        {
        }

        /// <summary>
        /// A non-empty testString is tagged once and printed; otherwise every cell of the org-chart
        /// workbook is classified and the results are written to a CSV file. A null argument also
        /// takes the first branch and throws on Replace.
        /// </summary>
        public static void NERTest(string testString = "")
        {
            // Loads the serialized CRF model from disk; every later classify call reuses this one
            // classifier.
            var classifier = CRFClassifier.getClassifierNoExceptions(@"C:\Workspace Visual Studio\MasterConsole\MasterConsole\Resources\english.all.3class.distsim.crf.ser.gz");

            if (testString != String.Empty) {
                // Slashes become spaces so slash-joined words are tagged as separate tokens, and
                // parentheses are dropped so they do not become tokens of their own.
                Console.WriteLine("{0}\n", classifier.classifyToString(testString.Replace("/", " ").Replace("(", "").Replace(")", "")));
                // Blocks until Enter is pressed, so the tagged output stays visible.
                Console.ReadLine();
            } else {
                string filePath = @"C:\Dropbox\Robin\PRISANEX Org Chart Details with Errors_25012015.xlsx";

                // The three columns are simply concatenated, so each first, middle and last cell
                // is judged on its own, with no link back to the row it came from.
                IEnumerable<string> allPosedFirstNames = GetColumnList(1, 1, filePath);
                IEnumerable<string> allPosedMiddleNames = GetColumnList(1, 2, filePath);
                IEnumerable<string> allPosedLastNames = GetColumnList(1, 3, filePath);

                IEnumerable<string> allPosedNames = allPosedFirstNames.Concat(allPosedMiddleNames).Concat(allPosedLastNames);

                var shortList = allPosedNames.Take(5);

                string answerLabel = "";
                List<FuzzyResult> resultList = new List<FuzzyResult>();
                FuzzyResult result = new FuzzyResult("", "", null, -1);
                int personCount = 0;
                int otherCount = 0;

                string toCheck = "";

                foreach (var item in allPosedNames) {
                    // Only trimming and parenthesis removal happen here; unlike the single-string
                    // branch, slashes are kept.
                    toCheck = item.Trim().Replace("(", "").Replace(")", "");
                    personCount = 0;
                    otherCount = 0;
                    result = new FuzzyResult("", "", null, -1);
                    // The untrimmed cell is stored, so the CSV shows the raw text rather than what
                    // was tagged.
                    result.OriginalString = item;

                    // classify returns a Java list of sentences, each a Java list of CoreLabel
                    // tokens; toArray turns both into arrays that foreach can walk.
                    foreach (java.util.List sentence in (classifier.classify(toCheck)).toArray()) {
                        foreach (CoreLabel word in sentence.toArray()) {
                            // The AnswerAnnotation class is the key under which the classifier
                            // stores each token's predicted label.
                            answerLabel = (string)word.get((new CoreAnnotations.AnswerAnnotation()).getClass());
                            Console.WriteLine("{0}/{1} ", word.word(), word.get((new CoreAnnotations.AnswerAnnotation()).getClass()));
                            // Only PERSON and O are tallied; any other label counts toward neither
                            // side.
                            if (answerLabel == "PERSON")
                                personCount++;
                            else if (answerLabel == "O")
                                otherCount++;
                        }
                    }

                    // A PERSON majority means Name; otherwise any O token means PositionTitle, so
                    // a tie such as one PERSON and one O counts as a title. If no token is PERSON
                    // or O, including an empty input, the classification keeps the value the
                    // constructor gave it.
                    if (personCount > otherCount) {
                        result.Classification = Classification.Name;
                    } else if (otherCount > 0) {
                        result.Classification = Classification.PositionTitle;
                    }

                    // Titles and still-unclassified cells get a second try on the camel-case-split
                    // text, e.g. "JohnSmith" may be one O token but "John Smith" two PERSON
                    // tokens; the counters are reset so this pass is judged alone.
                    if (result.Classification == Classification.PositionTitle || result.Classification == Classification.Empty) {
                        personCount = 0;
                        otherCount = 0;
                        string splitCase = SplitOnCase(toCheck);

                        foreach (java.util.List sentence in (classifier.classify(splitCase)).toArray()) {
                            foreach (CoreLabel word in sentence.toArray()) {
                                answerLabel = (string)word.get((new CoreAnnotations.AnswerAnnotation()).getClass());
                                Console.WriteLine("{0}/{1} ", word.word(), word.get((new CoreAnnotations.AnswerAnnotation()).getClass()));
                                if (answerLabel == "PERSON")
                                    personCount++;
                                else if (answerLabel == "O")
                                    otherCount++;
                            }
                        }

                        // Same rule as the first pass; if the split text yields no PERSON or O
                        // tokens, the first-pass result stands.
                        if (personCount > otherCount) {
                            result.Classification = Classification.Name;
                        } else if (otherCount > 0) {
                            result.Classification = Classification.PositionTitle;
                        }
                    }

                    // Every cell gets exactly one row, whether or not it was classified.
                    resultList.Add(result);
                }

                Console.WriteLine("Writing to file...");

                // File.CreateText replaces any existing file; columns are separated by semicolons.
                using (StreamWriter file = File.CreateText(@"c:\NERtest4.csv")) {
                    file.WriteLine("OriginalString;Classification");
                    foreach (FuzzyResult res in resultList)
                    {
                        // The classification is written as the enum member's name, e.g. "Name".
                        file.WriteLine(res.OriginalString + ";" + res.Classification);
                    }
                }

                Console.WriteLine("Done.");
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Despite the name, the matching it drives uses normalized Levenshtein similarity through
        /// FuzzyMatch; only LevenshteinWatch and the total are reported.
        /// </summary>
        public static void HammingDistanceTest()
        {
            // The total timer covers workbook reading, matching and file writing.
            Stopwatch totalwatch = new Stopwatch();
            totalwatch.Start();

            // These must exist before FuzzyMatch runs, because it starts and stops
            // LevenshteinWatch for every comparison.
            HammingWatch = new Stopwatch();
            JaccardWatch = new Stopwatch();
            JaroWatch = new Stopwatch();
            JaroWinklerWatch = new Stopwatch();
            LevenshteinWatch = new Stopwatch();
            LCSubsequenceWatch = new Stopwatch();
            LCSubstringWatch = new Stopwatch();
            ROWatch = new Stopwatch();
            SDWatch = new Stopwatch();
            TanimotoWatch = new Stopwatch();

            string filePath = @"C:\Dropbox\Robin\Names and Resource Types Gazeteer Lists_22012015.xlsx";

            IEnumerable<string> firstNamesList1 = GetColumnList(1, 1, filePath);
            IEnumerable<string> firstNamesList2 = GetColumnList(1, 3, filePath);
            IEnumerable<string> firstNamesList3 = GetColumnList(1, 7, filePath);
            // Three columns are merged and Distinct removes exact, case-sensitive duplicates,
            // which shortens every later scan of this list.
            GazetteerList firstnames = new GazetteerList(Classification.FirstName, firstNamesList1.Concat(firstNamesList2).Concat(firstNamesList3).Distinct());

            IEnumerable<string> lastNamesList1 = GetColumnList(2, 1, filePath);
            IEnumerable<string> lastNamesList2 = GetColumnList(2, 3, filePath);
            GazetteerList lastnames = new GazetteerList(Classification.LastName, lastNamesList1.Concat(lastNamesList2).Distinct());

            // Titles are not deduplicated; repeated entries score the same, so they cost time but
            // do not change the best match.
            GazetteerList positiontitle = new GazetteerList(Classification.PositionTitle, GetColumnList(3, 1, filePath));

            filePath = @"C:\Dropbox\Robin\PRISANEX Org Chart Details with Errors_25012015.xlsx";

            IEnumerable<string> allPosedFirstNames = GetColumnList(1, 1, filePath);
            IEnumerable<string> allPosedMiddleNames = GetColumnList(1, 2, filePath);
            IEnumerable<string> allPosedLastNames = GetColumnList(1, 3, filePath);

            IEnumerable<string> allPosedNames = allPosedFirstNames.Concat(allPosedMiddleNames).Concat(allPosedLastNames);

            Console.WriteLine("Starting to analyze...");
            // Argument order matters: FuzzyMatch replaces a result only on a strictly higher
            // score, so on a tie titles beat first names, which beat last names.
            List<FuzzyResult> resultList = FuzzyMatch(allPosedNames, positiontitle, firstnames, lastnames);
            Console.WriteLine("Complete.");

            Console.WriteLine("Writing to file...");
            using (StreamWriter file = File.CreateText(@"c:\test5.csv")) {
                // The header's second column holds the best match whatever gazetteer it came from.
                file.WriteLine("OriginalString;LevenshteinDistanceBestMatch;Classification;Value");
                foreach (FuzzyResult res in resultList)
                {
                    file.WriteLine(res.OriginalString + ";" + res.BestMatch + ";" + res.Classification + ";" + res.Value);
                }
            }

            Console.WriteLine("Done.");

            totalwatch.Stop();

            // Integer division truncates, e.g. 2999 ms prints as 2 seconds.
            Console.WriteLine("Levenshtein Distance time used: " + LevenshteinWatch.ElapsedMilliseconds / 1000 + " seconds");
            Console.WriteLine("Total time used: " + totalwatch.ElapsedMilliseconds / 1000 + " seconds");
            Console.WriteLine("Stop.");

            Console.ReadLine();
        }

        /// <summary>
        /// Turns a Hamming distance into a similarity between 0 and 1 relative to the longer
        /// string, e.g. "abc" against "abd" has distance 1 and length 3, giving 1 - 1/3 ≈ 0.667.
        /// Two empty strings divide by zero in floating point, giving NaN or an infinity instead of
        /// an exception.
        /// </summary>
        public static double NormalizedHammingDistance(string source, string target)
        {
            double normalizedScore;
            var longestStringLength = Math.Max(source.Length, target.Length);

            var distance = FuzzyString.ComparisonMetrics.HammingDistance(source, target);

            normalizedScore = 1.0 - (double)distance / longestStringLength;

            return normalizedScore;
        }

        /// <summary>
        /// For each string, a multi-word name is first scored part by part when both name
        /// gazetteers are given; then the whole string is compared with every gazetteer, and
        /// whichever score is highest sets the result's best match, classification and value.
        /// </summary>
        public static List<FuzzyResult> FuzzyMatch(IEnumerable<string> testingList, params GazetteerList[] gazetteerLists)
        {
            string BestMatch = "";
            double BestMatchValue = -1;
            List<FuzzyResult> list = new List<FuzzyResult>();
            FuzzyResult record = new FuzzyResult("", "", null, -1);
            FuzzyResult NamePartRecord = new FuzzyResult("", "", null, -1);

            // Count enumerates the input once up front just for the progress percentage; an empty
            // input skips the loop, so the division by count never runs.
            int count = testingList.Count();
            string firstName = string.Empty;
            string lastName = string.Empty;
            string trimmedElem = "";
            int countUp = 0;

            // Only the first gazetteer of each name classification is used; the part-by-part
            // scoring needs both.
            GazetteerList gazetteerListFirstName = gazetteerLists.Where(g => g.Classification == Classification.FirstName).FirstOrDefault();
            GazetteerList gazetteerListLastName = gazetteerLists.Where(g => g.Classification == Classification.LastName).FirstOrDefault();

            bool firstAndLastNameGazetteerListsExist = (gazetteerListFirstName != null) && (gazetteerListLastName != null);

            foreach (var elem in testingList) {
                trimmedElem = elem.Trim();
                // Progress is truncated to a whole percent, e.g. 37 of 200 done shows 18%.
                Console.Title = ((int)((double)countUp / count * 100.0)) + "% - MasterConsole";
                Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                Console.WriteLine("Checking for: " + trimmedElem);
                record = new FuzzyResult("", "", null, -1);
                record.OriginalString = trimmedElem;
                if (firstAndLastNameGazetteerListsExist)    //checks if firstname and lastname gazetteers exist in the gazetteers provided -> adds more accurate logic
                {
                    FuzzyNameResult tmpNameResult = new FuzzyNameResult();
                    // Splitting on single spaces leaves empty pieces where spaces repeat; the
                    // query drops them, and because it is deferred it is re-run on every Count,
                    // First, Last and Skip.
                    string[] separatedName = trimmedElem.Split(' ');
                    IEnumerable<string> separatedNameList = from s in separatedName where s != "" select s;

                    // Single-word strings skip this block and are judged only by the whole-string
                    // comparison below.
                    if (separatedNameList.Count() > 1) {
                        NamePartRecord = new FuzzyResult("", "", null, -1);
                        firstName = separatedNameList.First();

                        LevenshteinWatch.Start();
                        // The gazetteer entry with the highest normalized similarity is picked,
                        // and the earliest one wins a tie because OrderByDescending keeps source
                        // order; an empty gazetteer yields "". The score is then computed again
                        // for the stored value.
                        NamePartRecord.BestMatch = gazetteerListFirstName.List.OrderByDescending(l => LevenshteinDistance.ComputeNormalized(firstName, l)).FirstOrDefault() ?? "";
                        LevenshteinWatch.Stop();
                        NamePartRecord.Classification = Classification.FirstName;
                        NamePartRecord.OriginalString = firstName;
                        NamePartRecord.Value = LevenshteinDistance.ComputeNormalized(firstName, NamePartRecord.BestMatch);
                        tmpNameResult.FirstName = NamePartRecord;

                        NamePartRecord = new FuzzyResult("", "", null, -1);
                        lastName = separatedNameList.Last();

                        LevenshteinWatch.Start();
                        NamePartRecord.BestMatch = gazetteerListLastName.List.OrderByDescending(l => LevenshteinDistance.ComputeNormalized(lastName, l)).FirstOrDefault() ?? "";
                        LevenshteinWatch.Stop();
                        NamePartRecord.Classification = Classification.LastName;
                        NamePartRecord.OriginalString = lastName;
                        NamePartRecord.Value = LevenshteinDistance.ComputeNormalized(lastName, NamePartRecord.BestMatch);
                        tmpNameResult.LastName = NamePartRecord;
                        
                        // Every word between the first and last, e.g. "A B C D" gives "B" and "C";
                        // with exactly two words Take(0) yields nothing.
                        foreach (var middlename in separatedNameList.Skip(1).Take(separatedNameList.Count()-2))
                        {
                            NamePartRecord = new FuzzyResult("", "", null, -1);

                            LevenshteinWatch.Start();
                            // Middle words are matched against the last-name gazetteer and
                            // labelled LastName.
                            NamePartRecord.BestMatch = gazetteerListLastName.List.OrderByDescending(l => LevenshteinDistance.ComputeNormalized(middlename, l)).FirstOrDefault() ?? "";
                            LevenshteinWatch.Stop();
                            NamePartRecord.Classification = Classification.LastName;
                            NamePartRecord.OriginalString = middlename;
                            NamePartRecord.Value = LevenshteinDistance.ComputeNormalized(middlename, NamePartRecord.BestMatch);
                            tmpNameResult.MiddleNames.Add(NamePartRecord);
                        }

                        // The combined name and its averaged score come from FuzzyNameResult; the
                        // whole-string pass below can still replace them with a strictly higher
                        // score.
                        record.BestMatch = tmpNameResult.GetBestNameMatch;
                        record.Classification = Classification.Name;
                        record.Value = tmpNameResult.GetAverageValue;
                    }
                }

                foreach (GazetteerList gazlist in gazetteerLists)
                {
                    // A score of exactly 1 is a perfect match, so no later gazetteer could do
                    // better and the search stops, including right after a perfect name-split
                    // result.
                    if (record.Value == 1)
                        break;
                    Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                    Console.WriteLine("Running Levenshtein Distance...");
                    // The timer stops only after the comparison below, so the recomputed score is
                    // timed as well.
                    LevenshteinWatch.Start();
                    BestMatch = gazlist.List.OrderByDescending(l => LevenshteinDistance.ComputeNormalized(trimmedElem, l)).FirstOrDefault() ?? "";
                    BestMatchValue = LevenshteinDistance.ComputeNormalized(trimmedElem, BestMatch);
                    // Strictly greater: on a tie the earlier result is kept, whether it came from
                    // the name-split pass or an earlier gazetteer.
                    if (BestMatchValue > record.Value)
                    {
                        record.BestMatch = BestMatch;
                        record.Classification = gazlist.Classification;
                        record.Value = BestMatchValue;
                    }
                    LevenshteinWatch.Stop();
                }

                list.Add(record);

                countUp++;
            }
            return list;
        }

        /// <summary>
        /// Keeps, per input string, the gazetteer entry with the smallest Hamming distance across
        /// all lists; HammingWatch must already have been created, as HammingDistanceTest does.
        /// </summary>
        public static List<CompleteFuzzyResult> FuzzyMatchTesting(IEnumerable<string> testingList, params GazetteerList[] gazetteerLists)
        {
            string HammingBestMatch = "";
            List<CompleteFuzzyResult> list = new List<CompleteFuzzyResult>();
            CompleteFuzzyResult CurrentResult = new CompleteFuzzyResult("");

            int count = testingList.Count();
            int countUp = 0;

            foreach (var elem in testingList)
            {
                Console.Title = ((int)((double)countUp / count * 100.0)) + "% - MasterConsole";
                Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                Console.WriteLine("Checking for: " + elem);
                CurrentResult = new CompleteFuzzyResult("");
                CurrentResult.OriginalString = elem;
                foreach (GazetteerList gazlist in gazetteerLists)
                {
                    Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                    Console.WriteLine("Running Hamming Distance...");
                    HammingWatch.Start();
                    // Ascending order puts the smallest distance first; an empty gazetteer yields
                    // "".
                    HammingBestMatch = gazlist.List.OrderBy(l => FuzzyString.ComparisonMetrics.HammingDistance(elem, l)).FirstOrDefault() ?? "";
                    // Both distances are recomputed, and the stored match changes only when the
                    // new one is strictly closer than the current best.
                    if (FuzzyString.ComparisonMetrics.HammingDistance(elem, HammingBestMatch) < FuzzyString.ComparisonMetrics.HammingDistance(elem, CurrentResult.HammingDistanceBestMatch))
                    {
                        CurrentResult.HammingDistanceBestMatch = HammingBestMatch;
                    }
                    HammingWatch.Stop();
                }
                list.Add(CurrentResult);

                countUp++;
            }
            return list;
        }

        /// <summary>
        /// Raw edit distances from 0 to 1 are accepted, and 0 ends a search at once. Titles are
        /// tried first; if no exact title is found, the last word is checked against last names and
        /// then the first word against first names. A later stage overrides an earlier result only
        /// with a strictly smaller distance, so an exact name match replaces a distance-1 title but
        /// another distance-1 match does not.
        /// </summary>
        public List<LevenshteinResult> CustomLevenshteinDistanceTest(IEnumerable<string> testingList, IEnumerable<string> oilCompPosTitles, IEnumerable<string> allLastnames, IEnumerable<string> allFirstnames)
        {
            int count = testingList.Count();
            bool isApproxMatch = false;
            int mismatches = 0;
            int countUp = 0;
            string shortString = "";
            int currentDist = 0;

            List<LevenshteinResult> list = new List<LevenshteinResult>();
            LevenshteinResult CurrentResult;

            foreach (string elem in testingList) {
                // 999 is larger than any accepted distance, so the first approximate match always
                // replaces it.
                CurrentResult = new LevenshteinResult(elem, "", null, 999);
                Console.Title = ((int)((double)countUp / count * 100.0)) + "% - MasterConsole";
                Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                isApproxMatch = false;
                //check for equal match
                Console.WriteLine("Checking for: " + elem);
                shortString = elem;
                foreach (string posTitle in oilCompPosTitles) {
                    currentDist = LevenshteinDistance.Compute(posTitle, elem);
                    if (currentDist == 0) {
                        isApproxMatch = false;
                        mismatches++;
                        Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                        Console.WriteLine("Position title match found for '" + elem + "': " + posTitle);
                        CurrentResult.BestMatch = posTitle;
                        CurrentResult.LevenshteinDistance = currentDist;
                        CurrentResult.Classification = Classification.PositionTitle;
                        break;
                    } else if (currentDist < 2) {
                        isApproxMatch = true;
                        Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                        Console.WriteLine("Position title approx match found for '" + elem + "': " + posTitle);
                        // With only distances 1 accepted here, the first distance-1 title found is
                        // the one kept.
                        if (currentDist < CurrentResult.LevenshteinDistance)
                        {
                            CurrentResult.BestMatch = posTitle;
                            CurrentResult.LevenshteinDistance = currentDist;
                            CurrentResult.Classification = Classification.PositionTitle;
                        }
                    }
                }

                // Runs for a distance-1 title match as well as for no match at all.
                if (CurrentResult.LevenshteinDistance > 0) {
                    // The last word is used only if the string has a space and does not end with
                    // one, e.g. "Jon Smit" gives "Smit"; otherwise the whole string is compared.
                    if (elem.Contains(' ') && elem.Split(' ').Last() != "")
                    {
                        shortString = elem.Split(' ').Last();
                    }
                    foreach (string lastName in allLastnames)
                    {
                        currentDist = LevenshteinDistance.Compute(lastName, shortString);
                        if (currentDist == 0)
                        {
                            isApproxMatch = false;
                            mismatches++;
                            Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                            Console.WriteLine("Last name match found for '" + elem + "': " + lastName);
                            // The best match is the input with the matched word replaced by the
                            // gazetteer spelling.
                            CurrentResult.BestMatch = elem.Replace(shortString, lastName);
                            CurrentResult.LevenshteinDistance = currentDist;
                            CurrentResult.Classification = Classification.Name;
                            break;
                        }
                        else if (currentDist < 2)
                        {
                            isApproxMatch = true;
                            Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                            Console.WriteLine("Last name approx match found for '" + elem + "': " + lastName);
                            if (currentDist < CurrentResult.LevenshteinDistance)
                            {
                                CurrentResult.BestMatch = elem.Replace(shortString, lastName);
                                CurrentResult.LevenshteinDistance = currentDist;
                                CurrentResult.Classification = Classification.Name;
                            }
                        }
                    }
                    shortString = elem; //reset shortString
                    string firstNameSource = elem;

                    // Like the last-name stage, the first word is used only when the string has a
                    // space and does not start with one.
                    if (elem.Contains(' ') && elem.Split(' ').First() != "")
                    {
                        shortString = elem.Split(' ').First();
                    }
                    // When the last-name stage already corrected a multi-word Name, the first-name
                    // check builds on that corrected text so both fixes combine, e.g. "Jon Smit"
                    // becomes "Jon Smith" and then "John Smith".
                    if (CurrentResult.BestMatch != string.Empty && CurrentResult.BestMatch.Contains(' ') && CurrentResult.Classification == Classification.Name)
                    {
                        shortString = CurrentResult.BestMatch.Split(' ').First();
                        firstNameSource = CurrentResult.BestMatch;
                    }
                    foreach (string firstName in allFirstnames)
                    {
                        currentDist = LevenshteinDistance.Compute(firstName, shortString);
                        if (currentDist == 0)
                        {
                            isApproxMatch = false;
                            mismatches++;
                            Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                            Console.WriteLine("First name match found for '" + elem + "': " + firstName);
                            CurrentResult.BestMatch = firstNameSource.Replace(shortString, firstName);
                            CurrentResult.LevenshteinDistance = currentDist;
                            CurrentResult.Classification = Classification.Name;
                            break;
                        }
                        else if(currentDist < 2)
                        {
                            isApproxMatch = true;
                            Console.Write("\r{0}%    ", (int)((double)countUp / count * 100.0));
                            Console.WriteLine("First name approx match found for '" + elem + "': " + firstName);
                            if (currentDist < CurrentResult.LevenshteinDistance)
                            {
                                CurrentResult.BestMatch = firstNameSource.Replace(shortString, firstName);
                                CurrentResult.LevenshteinDistance = currentDist;
                                CurrentResult.Classification = Classification.Name;
                            }
                        }
                    }
                }
                if (isApproxMatch)
                    mismatches++;

                list.Add(CurrentResult);
                countUp++;
            }
            return list;
        }

        /// <summary>
        /// Opens the workbook read-only, loads the whole first worksheet part into memory and
        /// prints every cell's text separated by spaces, then waits for a key.
        /// </summary>
        public static void ReadExcelFileDOM(string fileName)
        {
            using (SpreadsheetDocument spreadSheetDocument = SpreadsheetDocument.Open(fileName, false))
            {
                WorkbookPart workbookPart = spreadSheetDocument.WorkbookPart;
                WorksheetPart worksheetPart = workbookPart.WorksheetParts.First();
                SheetData sheetData = worksheetPart.Worksheet.Elements<SheetData>().First();
                string text;

                foreach (Row r in sheetData.Elements<Row>())
                {
                    foreach (Cell c in r.Elements<Cell>())
                    {
                        // The shared string table part is passed along because text cells store an
                        // index into that table rather than the text itself.
                        text = GetCellText(c, workbookPart.SharedStringTablePart);
                        Console.Write(text + " ");
                    }
                }

                Console.WriteLine();
                Console.ReadKey();
            }
        }

        /// <summary>
        /// Prints each sheet's name, then streams the cells of the sheet named "Last Names" and
        /// returns their text in document order with no row boundaries; First throws
        /// InvalidOperationException if no such sheet exists.
        /// </summary>
        public static List<string> ReadExcelFileSAX(string fileName)
        {
            using (SpreadsheetDocument spreadSheetDocument = SpreadsheetDocument.Open(fileName, false))
            {
                List<string> resultList = new List<string>();
                WorkbookPart workbookPart = spreadSheetDocument.WorkbookPart;

                workbookPart.Workbook.Sheets.ToList().ForEach(x => Console.WriteLine(x.GetAttribute("name", "").Value));

                // The sheet's Id is a relationship id, which GetPartById resolves to the worksheet
                // part holding the cells.
                string relId = workbookPart.Workbook.Descendants<Sheet>().First(s => s.Name == "Last Names").Id;
                WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(relId);

                using OpenXmlReader reader = OpenXmlReader.Create(worksheetPart);
                while (reader.Read())
                {
                    if (reader.ElementType == typeof(Cell))
                    {
                        // Only the current cell is materialized, so the sheet is never loaded
                        // whole.
                        Cell cell = (Cell)reader.LoadCurrentElement();
                        // Cells without a CellValue, such as formatted but empty ones, are
                        // skipped, so the list can be shorter than the cell count.
                        if (cell.CellValue != null)
                            resultList.Add(GetCellText(cell, workbookPart.SharedStringTablePart));
                    }
                }

                return resultList;
            }
        }
    }
}
