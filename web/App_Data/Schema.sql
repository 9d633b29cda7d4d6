-- IxvaRa system database (SQL Server form; table prefix ix_)
create table ix_WebSiteInfo (id int identity(1,1) primary key, AddUser nvarchar(100), WebName nvarchar(100), Url nvarchar(255), WebLog nvarchar(255), Demo ntext, IsAuditing bit, AddDate datetime);
create table ix_RemarkClass (id int identity(1,1) primary key, ClassName nvarchar(100), IsSystem bit);
create table ix_Favorite (ID int identity(1,1) primary key, ContentID int, ClassID int, FavType int, AddDateTime datetime, UserName nvarchar(50), UserID int, UserNiName nvarchar(50));
create table ix_NewsClass (ID int identity(1,1) primary key, ClassName nvarchar(50), OrderID int, ParentID int, HtmlName nvarchar(300), Info ntext, TitleStyle nvarchar(200), ContentHtmlName nvarchar(300), ClassHtmlNameRule nvarchar(300), SeoTitle nvarchar(300), dayHits int, weekHits int, monthhits int, lasthitstime datetime, hits int, SeoKeyWord nvarchar(500), SeoDescription nvarchar(500), OutLike nvarchar(300), IsCanAddContent bit, ContentModelID uniqueidentifier, ContentTemID uniqueidentifier, ClassTemID uniqueidentifier, ClassModelID uniqueidentifier, Annex1 nvarchar(100), Annex2 nvarchar(200), Annex3 nvarchar(300), Annex4 nvarchar(400), Annex5 nvarchar(500), Annex6 nvarchar(600), Annex7 nvarchar(700), Annex8 nvarchar(800), SubClassAddName nvarchar(50), SubClassTemID uniqueidentifier, SubClassModelID uniqueidentifier, SubDefaultContentModelID uniqueidentifier, SubDefaultContentTemID uniqueidentifier, SubIsCanAddSub bit, SubIsCanAddContent bit, IsCanAddSub bit, ListTemID uniqueidentifier, CommentNum int, FavorableNum int, UserID int, UserName nvarchar(50), UserNiName nvarchar(50));
create table ix_UserNews (ID int identity(1,1) primary key, UserName nvarchar(50), NewsInfo ntext, AddDateTime datetime);
create table ix_SpecialNews (id int identity(1,1) primary key, NewsID int, SpecialClassID int, orderid int, subclassid int);
create table ix_TagKey (id int identity(1,1) primary key, TagName nvarchar(100), Num int);
create table ix_TagRelateNews (id int identity(1,1) primary key, TagID int, NewsID int);
create table ix_Admin_PermissionClass (CategoryID int identity(1,1) primary key, Description nvarchar(50));
create table ix_Admin_Permissions (PermissionID int identity(1,1) primary key, CategoryID int, Description nvarchar(50));
create table ix_Admin_RolesPermissions (RoleID int, PermissionID int);
create table ix_Admin_Roles (RoleID int identity(1,1) primary key, Description nvarchar(50));
create table ix_Admin_UserRoles (UserID int, RoleID int);
create table ix_Admin_User (UserID int identity(1,1) primary key, UserName nvarchar(100), isLock bit, LastLoginTime datetime);
create table ix_UserGroupProfile (GroupID int identity(1,1) primary key, GroupName nvarchar(50), CreditShigher int, CreditSlower int, ShowColor nchar(7), IsSys bit, UserModelID uniqueidentifier, AllowAddClass nvarchar(50), AllowAddContentNum int, IsAuditingMember bit, IsAllowDelete bit, IsAllowModify bit, IsAuditingContent bit, ManageIndex nvarchar(100));
create table ix_Roles (RoleId int identity(1,1) primary key, Role nvarchar(100));
create table ix_UserRoles (UserId int, RoleId int);
create table ix_Users (UserID int identity(1,1) primary key, UserName nvarchar(100));
-- the system table of user limits: a row gives that user that limit in that module
create table ix_UserLimits (UserID int, LimitID int, ModuleID nvarchar(50));
