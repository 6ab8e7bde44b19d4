/*
 * Checks section-number compression and formatting, the NMS best-section lookup against a small
 * Contents table, and project and model saving and loading in SQLite. Each database is in memory
 * and is built fresh per test, either from the ModelProbeSA.sql script in the test output
 * directory or, for NMS, from an inline table.
 */
using System;
using System.Data.SQLite;
using System.IO;
using ModelProbeSA;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules the stand-alone start rests on: section numbers, the NMS best match, a project's
    /// load and save.
    /// </summary>
    public class ModelProbeSARuleTests
    {
        static SQLiteConnection projectDB()
        {
            // A new in-memory database per call, so tests share no rows.
            SQLiteConnection db = new SQLiteConnection("Data Source=:memory:");
            db.Open();
            new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModelProbeSA.sql")), db).ExecuteNonQuery();
            return db;
        }

        [Fact]
        public void NumbersAreCompressedAndFormattedByLength()
        {
            // Spaces and dots are stripped.
            Assert.Equal("12345678", Section.compressNumber("12 34 56.78"));
            // Digit-only numbers of 6, 8 and 10 characters are grouped into pairs with spaces,
            // then dots. The 5- and 7-character inputs come back as given.
            Assert.Equal("04 21 13", Section.formatNumber("042113"));
            Assert.Equal("12 34 56.78", Section.formatNumber("12345678"));
            Assert.Equal("12 34 56.78.90", Section.formatNumber("1234567890"));
            Assert.Equal("12345", Section.formatNumber("12345"));
            Assert.Equal("B2010", Section.formatNumber("B2010"));
            Assert.Equal("04 2113", Section.formatNumber("04 2113"));
        }

        [Fact]
        public void BestSectionWidensToTheEditionsNearestSection()
        {
            SQLiteConnection db = new SQLiteConnection("Data Source=:memory:");
            db.Open();
            // "Update" is quoted because it is an SQL keyword; it holds the edition that NMS
            // filters on. Revision 0 marks a heading row.
            new SQLiteCommand("create table Contents (Section TEXT, ETitle TEXT, Revision INTEGER, \"Update\" INTEGER);" +
                "insert into Contents values ('040000', 'Masonry', 0, 1401), ('042113', 'Brick Masonry', 1, 1401)," +
                " ('042200', 'Concrete Unit Masonry', 1, 1401), ('099000', 'Painting', 1, 1301);", db).ExecuteNonQuery();
            NMS nms = new NMS(1401, db);

            Assert.Equal("042113", nms.findBestSection("042113"));
            // An 8-digit number not in the table widens to its 6-digit parent.
            Assert.Equal("042113", nms.findBestSection("04211313"));
            // 042219 has no row; 042200 is returned as the edition's nearest section.
            Assert.Equal("042200", nms.findBestSection("042219"));
            Assert.Equal("", nms.findBestSection("040000"));   // a heading row (Revision 0)
            Assert.Equal("", nms.findBestSection("099100"));   // only in another edition
        }

        [Fact]
        public void ProjectSavedComesBackWithItsModelsAndSections()
        {
            SQLiteConnection db = projectDB();
            // The last argument true creates the project; false at the load below reads it back.
            Project project = new Project("House", 1, 1301, db, true);
            new Model("house", 1, 1, "house.BldgProbe", db, true);
            // Same name and ids as the model before, so only this second file name survives the
            // load.
            new Model("house", 1, 1, "house2.BldgProbe", db, true);
            project.addSection("04 21 13", "Brick Masonry", "", "", 0, db);
            // belongsTo takes the parent's compressed number, and sections are keyed by compressed
            // number.
            project.addSection("04 21 13.13", "Face Brick", "042113", "", 0, db);
            project.saveProject(db);

            Project loaded = new Project("House", 1, 1301, db, false);

            // Creating and then saving leaves a single project row.
            Assert.Equal(1L, new SQLiteCommand("select count(*) from Projects", db).ExecuteScalar());
            Assert.Equal("house2.BldgProbe", ((Model)Assert.Single(loaded.models)).fileName);
            Assert.Equal(new[] { "042113", "04211313" }, loaded.sections.Keys);
            Assert.Equal("042113", loaded.sections["04211313"].belongsTo);
        }

        [Fact]
        public void SectionIsFoundByEitherFormOfItsNumber()
        {
            SQLiteConnection db = projectDB();
            Project project = new Project("House", 1, 1401, db, true);
            project.addSection("042113", "Brick Masonry", "", "", 0, db);

            Assert.Equal("Brick Masonry", project.findSection("042113").title);
            // findSection compresses its argument, so the spaced and compressed forms both match.
            Assert.Equal("Brick Masonry", project.findSection("04 21 13").title);
            Assert.Null(project.findSection("04 21 14"));
        }
    }
}
