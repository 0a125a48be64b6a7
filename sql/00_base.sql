-- What every part of the module reads: the rights, the accounting periods and the bill-number rules.

-- rights: an operator holds a right when its row is here (ClsPub.Security_Log)
create table if not exists Gy_UserRight (
    HUserName varchar(50) not null,
    HRightName varchar(100) not null,
    primary key (HUserName, HRightName));
-- the configured operator (App.config CurUserName) holds the rights the forms check
insert into Gy_UserRight (HUserName, HRightName)
select 'Administrator', r from unnest(array[
    'Sc_PPOrderBill_K3_Edit', 'Sc_PPOrderBill_K3_Check']) r
on conflict do nothing;

-- accounting periods (Xt_BaseBillFun.Fun_AllowYearPeriod): a closed period takes no bills
create table if not exists Xt_YearPeriod (
    HYear int not null,
    HPeriod int not null,
    HBeginDate date not null,
    HEndDate date not null,
    HClosed boolean not null default false,
    primary key (HYear, HPeriod));
insert into Xt_YearPeriod (HYear, HPeriod, HBeginDate, HEndDate)
select y, p, make_date(y, p, 1), (make_date(y, p, 1) + interval '1 month - 1 day')::date
from generate_series(2020, 2040) y, generate_series(1, 12) p
on conflict do nothing;

-- bill-number rules per bill type: the next number is the prefix and the counter, zero-padded
create table if not exists Gy_BillNoRule (
    HBillType int primary key,
    HBillName varchar(50) not null,
    HPrefix varchar(20) not null,
    HLength int not null,
    HCurNo int not null default 0);
insert into Gy_BillNoRule (HBillType, HBillName, HPrefix, HLength) values
    (87, '预测单', 'YC', 6)
on conflict do nothing;

-- draws the next number of a bill type (htype: 1 in every call)
create or replace function HX_GetICBillNo(htype int, hbilltype int) returns table (HBillNo varchar) as $$
    update Gy_BillNoRule set HCurNo = HCurNo + 1 where Gy_BillNoRule.HBillType = HX_GetICBillNo.hbilltype
    returning (HPrefix || lpad(HCurNo::text, HLength, '0'))::varchar;
$$ language sql;

-- the column widths each form keeps (Xt_BaseBillFun.SaveGrid / GetGrid / DefaultGridView)
create table if not exists Gy_GridLayout (
    HFormName varchar(100) not null,
    HColIndex int not null,
    HWidth int not null,
    primary key (HFormName, HColIndex));

-- the columns every bill's main table and line table begin with (DBUtility.ClsXt_BaseBillMain / Sub): each bill's
-- tables are made `like` these and add their own columns
create table if not exists Xt_BaseBillMain (
    HInterID bigint primary key,
    HBillNo varchar(50) not null default '',
    HDate timestamp,
    HYear int not null default 0,
    HPeriod int not null default 0,
    HMaker varchar(50) not null default '',
    HMakeDate varchar(30) not null default '',
    HChecker varchar(50) not null default '',
    HCheckDate varchar(30) not null default '',
    HCloseMan varchar(50) not null default '',
    HCloseDate varchar(30) not null default '',
    HDeleteMan varchar(50) not null default '',
    HDeleteDate varchar(30) not null default '',
    HUpDater varchar(50) not null default '',
    HUpDateDate varchar(30) not null default '');

create table if not exists Xt_BaseBillSub (
    HInterID bigint not null,
    HEntryID int not null,
    HSourceInterID bigint not null default 0,
    HSourceEntryID bigint not null default 0,
    HSourceBillType varchar(50) not null default '',
    HSourceBillNo varchar(50) not null default '',
    HRelationQty float8 not null default 0,
    HRelationMoney float8 not null default 0,
    primary key (HInterID, HEntryID));
