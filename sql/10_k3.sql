-- The K3 base data that the lookups read (DAL.ClsK3_*_View: table = class name less "Cls" and "_View").
create table if not exists K3_Material (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '',
    HModel varchar(255) not null default '',
    HUnitID bigint not null default 0);

create table if not exists K3_Unit (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(80) not null default '');

create table if not exists K3_Customer (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

create table if not exists K3_Department (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

create table if not exists K3_Employee (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');
