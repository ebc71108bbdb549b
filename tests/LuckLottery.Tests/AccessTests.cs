/*
 * Runs the Access data helper against a freshly reset test database: batches that return one count
 * per statement, work undone by a rollback, schemas read for several tables at once, and the error
 * for a database kind it can't handle.
 */
using System;
using System.Data;
using System.Linq;
using Framework.Data;
using Xunit;

namespace LuckLottery.Tests
{
    public class AccessTests
    {
        [Fact]
        public void ABatchReturnsEachStatementsCount()
        {
            // With three people, the first statement matches two rows, the second one row and the
            // third none, since no id 9 exists; the counts come back in statement order.
            Access acc = Db.Reset(3);
            Assert.Equal(new[] { 2, 1, 0 }, acc.ExecuteNonQuery(new[] { "update people set flag = 1 where id < 3", "delete from people where id = 3", "delete from people where id = 9" }));
        }

        [Fact]
        public void WorkRolledBackLeavesTheTableAsItWas()
        {
            Access acc = Db.Reset(3);
            IDbConnection cnn = acc.GetIDbConnection();
            acc.Open(cnn);
            IDbTransaction tran = acc.BeginTransaction(cnn);
            // The update touches all three rows inside the transaction; after RollBack and Close,
            // a new query finds no row kept with flag = 1.
            Assert.Equal(new[] { 3 }, acc.ExecuteNonQuery(new[] { "update people set flag = 1" }, tran));
            acc.RollBack(tran);
            acc.Close(cnn);
            Assert.Equal("0", acc.ExecuteScalar("select count(*) from people where flag = 1").ToString());
        }

        [Fact]
        public void SchemasOfSeveralTablesComeOneTableEachKeyOrNot()
        {
            // The extra statement adds a second table beside LotterySet, so the schema call covers
            // two tables.
            Access acc = Db.Reset(0, "create table tally (name varchar(50), total integer)");
            DataSet schemas = acc.GetDBSourceSchema(new[] { "LotterySet", "tally" });
            // The result holds one table per name asked for, named after it and in the order
            // asked.
            Assert.Equal(new[] { "LotterySet", "tally" }, schemas.Tables.Cast<DataTable>().Select(t => t.TableName));
            Assert.Equal(new[] { "flag", "path" }, schemas.Tables["LotterySet"].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "name", "total" }, schemas.Tables["tally"].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        [Fact]
        public void AKindItCantHandleThrows()
        {
            // The exception is thrown by GetDataTable, not by the constructor, and its message is
            // checked word for word.
            Access acc = new Access(Access.DbKinds.Oracle, "");
            Assert.Equal("无法处理的数据库类型", Assert.Throws<Exception>(() => acc.GetDataTable("select * from people")).Message);
        }
    }
}
