-- Tables and seed data of the system database (PostgreSQL).
create table SYS_User (
    UserID serial primary key,
    LoginName varchar(50) not null unique,
    LoginPassword varchar(100) not null,
    FullName varchar(100) not null,
    Email varchar(100),
    Description varchar(500),
    TypeCode varchar(20) not null,
    Groups varchar(200),
    StatusCode varchar(20),
    Attribute01 varchar(500) not null default '',
    Attribute02 varchar(500) not null default ''
);

create table SYS_AppModule (
    ModuleId serial primary key,
    ModuleCode varchar(20) not null unique,
    ModuleName varchar(100) not null,
    ModuleDesc varchar(500),
    SortId int not null default 0,
    LogoFileName varchar(200),
    StartPageUrl varchar(200),
    PrivilegeList varchar(500),
    StatusCode varchar(20)
);

create table SYS_ModulePrivilege (
    PrivilegeId serial primary key,
    UserId int not null references SYS_User (UserID),
    ModuleCode varchar(20) not null,
    PrivilegeData varchar(500)
);

create table SYS_ResourceNodeType (
    NodeTypeCode varchar(20) primary key,
    NodeTypeName varchar(100) not null,
    NodeTypeUrl varchar(200) not null default ''
);

create table SYS_ResourceTree (
    ResourceTreeID serial primary key,
    ParentID int not null default 0,
    Code varchar(50) not null unique,
    Name varchar(100) not null,
    Description varchar(500),
    TypeCode varchar(20) not null,
    StatusCode varchar(20),
    OrderNumber int not null default 0,
    ExtPath varchar(200)
);

create table SYS_SystemSetting (
    SystemSettingID serial primary key,
    SystemSettingCode varchar(50) not null,
    SystemSettingValue varchar(500) not null,
    LargeSystemSettingValue text,
    SwitchCode varchar(20),
    CreatedBy varchar(50),
    CreatedDate timestamp,
    UpdatedBy varchar(50),
    UpdatedDate timestamp
);

insert into SYS_User (LoginName, LoginPassword, FullName, Email, Description, TypeCode, Groups, StatusCode)
values ('admin', 'admin', 'Administrator', '', 'System administrator', 'XFADMIN', '', 'NORMAL');

insert into SYS_AppModule (ModuleCode, ModuleName, ModuleDesc, SortId, LogoFileName, StartPageUrl, PrivilegeList, StatusCode)
values ('XFHOME', 'Home', 'Home page', 1, 'home.gif', 'SystemHomePage.aspx', 'VIEW', 'NORMAL'),
       ('XFCONF', 'Configuration', 'System configuration', 2, 'conf.gif', 'ConfigMainPage.aspx', 'VIEW;NEW;UPDATE;DELETE', 'NORMAL');

insert into SYS_ResourceNodeType (NodeTypeCode, NodeTypeName, NodeTypeUrl)
values ('CONTAINER', 'Container', 'ContainerNodePage.aspx'),
       ('CMS_CHANNEL', 'Channel', 'ContainerNodePage.aspx'),
       ('EXT', 'External page', '');

insert into SYS_ResourceTree (ParentID, Code, Name, Description, TypeCode, StatusCode, OrderNumber, ExtPath)
values (0, 'XFROOT', 'Root', 'Root of the resource tree', 'CONTAINER', 'NORMAL', 0, 'ContainerNodePage.aspx');
insert into SYS_ResourceTree (ParentID, Code, Name, Description, TypeCode, StatusCode, OrderNumber, ExtPath)
select ResourceTreeID, 'CMSROOT', 'Channels', 'Channels', 'CMS_CHANNEL', 'NORMAL', 1, 'ContainerNodePage.aspx' from SYS_ResourceTree where Code = 'XFROOT';
insert into SYS_ResourceTree (ParentID, Code, Name, Description, TypeCode, StatusCode, OrderNumber, ExtPath)
select ResourceTreeID, c.Code, c.Name, c.Name, 'CONTAINER', 'NORMAL', c.OrderNumber, 'ContainerNodePage.aspx'
from SYS_ResourceTree, (values ('NEWS', 'News', 1), ('SPORTS', 'Sports', 2)) as c (Code, Name, OrderNumber) where SYS_ResourceTree.Code = 'CMSROOT';
