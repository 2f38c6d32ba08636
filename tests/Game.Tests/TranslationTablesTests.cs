/*
 * Checks the Words translation table through xUnit: one key read by language code and by column, a
 * missing key giving null plus a logged error, and an out-of-range index giving a placeholder.
 */
using System.Collections.Generic;
using Translations;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The translation tables (part 003): a key's row read in the chosen language, and a key that the table
    // lacks, answered as the tables answer it.
    public class TranslationTablesTests
    {
        [Fact]
        public void AKeysTextIsReadInEachLanguage()
        {
            Row row = Words.Instance.GetRow("commandFalse");
            Assert.Equal("unknown command", row.GetStringData("en"));
            Assert.Equal("commande inconnue", row.GetStringData("fr"));
            Assert.Equal("comando desconocido", row.GetStringData("es"));
            // The indexer reads the same row by column number.
            Assert.Equal("comando desconhecido", row[5]);
        }

        [Fact]
        public void AKeyThatTheTableLacksIsLoggedAndGivesNoRow()
        {
            var errors = new List<string>();
            // Only Error-level messages are collected, so other log output cannot satisfy the
            // final check.
            Application.LogCallback keep = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
            Application.logMessageReceived += keep;
            try
            {
                Assert.Null(Words.Instance.GetRow("noSuchKey"));
            }
            finally
            {
                // Unsubscribing in finally stops the handler outliving this test even when the
                // assertion throws.
                Application.logMessageReceived -= keep;
            }
            Assert.Contains("\"noSuchKey\" is not a member of the \"Words\" IDs enumeration.", errors);
        }

        [Fact]
        public void AnUnknownLanguageIndexGivesThePlaceholder()
        {
            // Index 6 is past the language columns, so a placeholder comes back instead of an
            // exception.
            Assert.Equal("UNKNOWN LANGUAGE", Words.Instance.GetRow("english").GetStringDataByIndex(6));
        }
    }
}
