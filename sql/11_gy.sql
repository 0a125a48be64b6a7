-- The module's own base data that the lookups read (DAL.ClsGy_*_View: table = class name less "Cls" and "_View").

-- 物料 (the module's own materials)
create table if not exists Gy_Material (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HModel varchar(255) not null default '',
    HUnitID bigint not null default 0,
    HName varchar(255) not null default '');

-- 计量单位
create table if not exists Gy_Unit (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 工序
create table if not exists Gy_Process (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 工作中心
create table if not exists Gy_WorkCenter (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 工段
create table if not exists Gy_ProcMul (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 客户
create table if not exists Gy_Customer (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 物料类别
create table if not exists Gy_MaterType (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 加工程序
create table if not exists Gy_WorkProce (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 治夹具
create table if not exists Gy_WorkTool (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 设备
create table if not exists Gy_WorkEquipment (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 产线
create table if not exists Gy_LineCenter (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 班组
create table if not exists Gy_Group (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- 工艺路线类别
create table if not exists Gy_RoutingGroup (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');
