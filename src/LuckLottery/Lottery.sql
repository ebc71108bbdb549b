-- The database of the draw screen: its settings, the prize list and the people who take part.

-- One row a setting, chosen by flag, with its value in path.
create table LotterySet (flag varchar(50) primary key, path varchar(255));
insert into LotterySet values ('BackMusic', '');
insert into LotterySet values ('LotteryMusic', '');
insert into LotterySet values ('OverMusic', '');
insert into LotterySet values ('BackImage', '');
insert into LotterySet values ('LotteryMore', '0');
insert into LotterySet values ('Count', '1');
insert into LotterySet values ('Interval', '50');

-- The prize list: caption is shown beside the list, num sets the order, fontsize the result's size.
create table Lottery (sn integer primary key, lname varchar(50), caption varchar(100), num integer, fontsize integer);
insert into Lottery values (1, '一等奖', '一等奖 1名', 1, 48);
insert into Lottery values (2, '二等奖', '二等奖 2名', 2, 40);
insert into Lottery values (3, '三等奖', '三等奖 3名', 3, 36);

-- flag is 1 once the person has won. time and [order] preset a winner's draw number and slot.
create table people (id integer primary key, name varchar(50), phone varchar(50), dep varchar(50), zhu varchar(50),
  flag integer default 0, time varchar(10) default '', [order] varchar(10) default '', content varchar(100) default '');
