-- SELVEVAN database for the SQLite stand-in (stubs/DbStandIn): schema and seed rows.
-- Load with: sqlite3 SELVEVAN.db < SELVEVAN.sql
-- One table per logical table, named as most of the code names it. Flags are int, not bit.
-- Text compares without case (COLLATE NOCASE), as in SQL Server. Columns that the code reads
-- but never writes have defaults; the AY_Class columns read from Article rows, the article
-- title read from ay_Comment rows and the function name read from AY_FUNCROLE rows are kept
-- in step by triggers. The stored procedures that the code calls are views.

BEGIN TRANSACTION;

-- Category tree
CREATE TABLE AY_Class (
	ClassID int NOT NULL PRIMARY KEY,
	ClassName nvarchar(50) COLLATE NOCASE,
	ParentID int NOT NULL DEFAULT 0,
	ParentPath nvarchar(255) COLLATE NOCASE NOT NULL DEFAULT '0',
	Depth int NOT NULL DEFAULT 0,
	RootID int NOT NULL DEFAULT 0,
	Child int NOT NULL DEFAULT 0,
	PrevID int NOT NULL DEFAULT 0,
	NextID int NOT NULL DEFAULT 0,
	[Order] int NOT NULL DEFAULT 0,
	FolderPath nvarchar(100) COLLATE NOCASE,
	ClassDir nvarchar(255) COLLATE NOCASE,
	ClassTitle nvarchar(255) COLLATE NOCASE,
	MetaKeyWord nvarchar(500) COLLATE NOCASE,
	MetaDescript nvarchar(500) COLLATE NOCASE,
	ClassNav nvarchar(1000) COLLATE NOCASE,
	ClassTemplate nvarchar(100) COLLATE NOCASE,
	FileTemplate nvarchar(100) COLLATE NOCASE
);

-- Special categories: the same columns as AY_Class
CREATE TABLE AY_SpecialClass (
	ClassID int NOT NULL PRIMARY KEY,
	ClassName nvarchar(50) COLLATE NOCASE,
	ParentID int NOT NULL DEFAULT 0,
	ParentPath nvarchar(255) COLLATE NOCASE NOT NULL DEFAULT '0',
	Depth int NOT NULL DEFAULT 0,
	RootID int NOT NULL DEFAULT 0,
	Child int NOT NULL DEFAULT 0,
	PrevID int NOT NULL DEFAULT 0,
	NextID int NOT NULL DEFAULT 0,
	[Order] int NOT NULL DEFAULT 0,
	FolderPath nvarchar(100) COLLATE NOCASE,
	ClassDir nvarchar(255) COLLATE NOCASE,
	ClassTitle nvarchar(255) COLLATE NOCASE,
	MetaKeyWord nvarchar(500) COLLATE NOCASE,
	MetaDescript nvarchar(500) COLLATE NOCASE,
	ClassNav nvarchar(1000) COLLATE NOCASE,
	ClassTemplate nvarchar(100) COLLATE NOCASE,
	FileTemplate nvarchar(100) COLLATE NOCASE
);

-- The stored procedures ClassDA.Add calls: the greatest ClassID and RootID (NULL when there is no class)
CREATE VIEW AY_AutoOrder AS SELECT MAX(ClassID) AS ClassID FROM AY_Class;
CREATE VIEW AY_AutoSaveFolder AS SELECT MAX(RootID) AS RootID FROM AY_Class;

-- Articles (ClassName ... FileTemplate are the article's AY_Class columns)
CREATE TABLE Article (
	ID integer PRIMARY KEY AUTOINCREMENT,
	ClassID int NOT NULL DEFAULT 0,
	Title nvarchar(200) COLLATE NOCASE,
	TitleColor nvarchar(20) COLLATE NOCASE,
	SubTitle nvarchar(200) COLLATE NOCASE,
	Author nvarchar(50) COLLATE NOCASE,
	Source nvarchar(100) COLLATE NOCASE,
	Editor nvarchar(50) COLLATE NOCASE,
	KeyWords nvarchar(255) COLLATE NOCASE,
	Intro nvarchar(1000) COLLATE NOCASE,
	Content ntext COLLATE NOCASE,
	PicUrl nvarchar(255) COLLATE NOCASE,
	DownUrls ntext COLLATE NOCASE,
	Hits int NOT NULL DEFAULT 0,
	IsPic int NOT NULL DEFAULT 0,
	IsTop int NOT NULL DEFAULT 0,
	IsElite int NOT NULL DEFAULT 0,
	IsPass int NOT NULL DEFAULT 0,
	IsSlide int NOT NULL DEFAULT 0,
	IsTitleNews int NOT NULL DEFAULT 0,
	TitleUrl nvarchar(255) COLLATE NOCASE,
	AddTime datetime NOT NULL ON CONFLICT REPLACE DEFAULT (datetime('now','localtime')),
	DatePath nvarchar(50) COLLATE NOCASE,
	FilePath nvarchar(50) COLLATE NOCASE,
	UserName nvarchar(50) COLLATE NOCASE,
	ClassName nvarchar(50) COLLATE NOCASE,
	ClassDir nvarchar(255) COLLATE NOCASE,
	ClassTitle nvarchar(255) COLLATE NOCASE,
	MetaKeyWord nvarchar(500) COLLATE NOCASE,
	MetaDescript nvarchar(500) COLLATE NOCASE,
	ClassNav nvarchar(1000) COLLATE NOCASE,
	ClassTemplate nvarchar(100) COLLATE NOCASE,
	FileTemplate nvarchar(100) COLLATE NOCASE
);
CREATE INDEX Article_ClassID ON Article (ClassID);

CREATE TRIGGER Article_Insert_Class AFTER INSERT ON Article
BEGIN
	UPDATE Article SET ClassName = c.ClassName, ClassDir = c.ClassDir, ClassTitle = c.ClassTitle, MetaKeyWord = c.MetaKeyWord,
		MetaDescript = c.MetaDescript, ClassNav = c.ClassNav, ClassTemplate = c.ClassTemplate, FileTemplate = c.FileTemplate
	FROM AY_Class c WHERE Article.ID = NEW.ID AND c.ClassID = NEW.ClassID;
END;

CREATE TRIGGER Article_Update_Class AFTER UPDATE OF ClassID ON Article
BEGIN
	UPDATE Article SET ClassName = c.ClassName, ClassDir = c.ClassDir, ClassTitle = c.ClassTitle, MetaKeyWord = c.MetaKeyWord,
		MetaDescript = c.MetaDescript, ClassNav = c.ClassNav, ClassTemplate = c.ClassTemplate, FileTemplate = c.FileTemplate
	FROM AY_Class c WHERE Article.ID = NEW.ID AND c.ClassID = NEW.ClassID;
END;

CREATE TRIGGER AY_Class_Update_Article AFTER UPDATE OF ClassName, ClassDir, ClassTitle, MetaKeyWord, MetaDescript, ClassNav, ClassTemplate, FileTemplate ON AY_Class
BEGIN
	UPDATE Article SET ClassName = NEW.ClassName, ClassDir = NEW.ClassDir, ClassTitle = NEW.ClassTitle, MetaKeyWord = NEW.MetaKeyWord,
		MetaDescript = NEW.MetaDescript, ClassNav = NEW.ClassNav, ClassTemplate = NEW.ClassTemplate, FileTemplate = NEW.FileTemplate
	WHERE ClassID = NEW.ClassID;
END;

-- Article attachments by category and article
CREATE TABLE ArticleFiles (
	ID integer PRIMARY KEY AUTOINCREMENT,
	ClassID int NOT NULL DEFAULT 0,
	ArticleID int NOT NULL DEFAULT 0
);

-- Comments on articles (Title is the article's title)
CREATE TABLE ay_Comment (
	ID integer PRIMARY KEY AUTOINCREMENT,
	InfoID int NOT NULL DEFAULT 0,
	CommentType int NOT NULL DEFAULT 1,
	Name nvarchar(50) COLLATE NOCASE,
	Face int NOT NULL DEFAULT 0,
	Content ntext COLLATE NOCASE,
	IP nvarchar(50) COLLATE NOCASE,
	IsUser int NOT NULL DEFAULT 0,
	UserName nvarchar(50) COLLATE NOCASE,
	IsPass int NOT NULL DEFAULT 0,
	AddTime datetime NOT NULL ON CONFLICT REPLACE DEFAULT (datetime('now','localtime')),
	Title nvarchar(200) COLLATE NOCASE
);
CREATE INDEX ay_Comment_InfoID ON ay_Comment (InfoID);

CREATE TRIGGER ay_Comment_Insert_Title AFTER INSERT ON ay_Comment
BEGIN
	UPDATE ay_Comment SET Title = (SELECT Title FROM Article WHERE ID = NEW.InfoID) WHERE ID = NEW.ID;
END;

CREATE TRIGGER Article_Update_CommentTitle AFTER UPDATE OF Title ON Article
BEGIN
	UPDATE ay_Comment SET Title = NEW.Title WHERE InfoID = NEW.ID;
END;

-- Attachments (infoID is the article's ID)
CREATE TABLE Upfile (
	FID integer PRIMARY KEY AUTOINCREMENT,
	Title nvarchar(200) COLLATE NOCASE,
	SmallPic nvarchar(255) COLLATE NOCASE,
	Filename nvarchar(255) COLLATE NOCASE,
	FileType nvarchar(50) COLLATE NOCASE,
	FileSize int NOT NULL DEFAULT 0,
	AddTime datetime NOT NULL ON CONFLICT REPLACE DEFAULT (datetime('now','localtime')),
	DownNum int NOT NULL DEFAULT 0,
	infoID int NOT NULL DEFAULT 0
);

-- Announcements
CREATE TABLE tb_Announce (
	ID integer PRIMARY KEY AUTOINCREMENT,
	Title nvarchar(200) COLLATE NOCASE,
	Content ntext COLLATE NOCASE,
	Author nvarchar(50) COLLATE NOCASE,
	IsPass int NOT NULL DEFAULT 0,
	Hits int NOT NULL DEFAULT 0,
	AddTime datetime NOT NULL ON CONFLICT REPLACE DEFAULT (datetime('now','localtime')),
	FilePath nvarchar(50) COLLATE NOCASE
);

-- Guestbook
CREATE TABLE BBS (
	ID integer PRIMARY KEY AUTOINCREMENT,
	Title nvarchar(100) COLLATE NOCASE,
	NickName nvarchar(50) COLLATE NOCASE,
	Email nvarchar(100) COLLATE NOCASE,
	Homepage nvarchar(255) COLLATE NOCASE,
	QQ nvarchar(20) COLLATE NOCASE,
	Msg ntext COLLATE NOCASE,
	Face int NOT NULL DEFAULT 0,
	Pic int NOT NULL DEFAULT 0,
	IP nvarchar(50) COLLATE NOCASE,
	AddTime datetime NOT NULL ON CONFLICT REPLACE DEFAULT (datetime('now','localtime')),
	IsReply int NOT NULL DEFAULT 0,
	Reply ntext COLLATE NOCASE,
	ReplyTime datetime NOT NULL ON CONFLICT REPLACE DEFAULT (datetime('now','localtime')),
	IsHidden int NOT NULL DEFAULT 0,
	IsPass int NOT NULL DEFAULT 0
);

-- Links
CREATE TABLE Cms_Link (
	ID integer PRIMARY KEY AUTOINCREMENT,
	Name nvarchar(100) COLLATE NOCASE,
	Url nvarchar(255) COLLATE NOCASE,
	Logo nvarchar(255) COLLATE NOCASE,
	LinkType int NOT NULL DEFAULT 0,
	IsPass int NOT NULL DEFAULT 0,
	IsHot int NOT NULL DEFAULT 0,
	Sys_CreatePage int NOT NULL DEFAULT 0,
	AddTime datetime NOT NULL ON CONFLICT REPLACE DEFAULT (datetime('now','localtime'))
);

-- Polls (VoteOption and VoteCount are |-joined lists)
CREATE TABLE sfzVote (
	ID integer PRIMARY KEY AUTOINCREMENT,
	VoteTitle nvarchar(200) COLLATE NOCASE,
	VoteType int NOT NULL DEFAULT 0,
	VoteOption ntext COLLATE NOCASE,
	VoteCount ntext COLLATE NOCASE,
	StartDate datetime,
	ExpiresDate datetime,
	IsExpires int NOT NULL DEFAULT 0,
	TimeSpan int NOT NULL DEFAULT 0,
	AddTime datetime NOT NULL ON CONFLICT REPLACE DEFAULT (datetime('now','localtime'))
);

-- Administrators (Flag 1: the administrators' group)
CREATE TABLE AC_User (
	UserID integer PRIMARY KEY AUTOINCREMENT,
	UserName nvarchar(50) COLLATE NOCASE NOT NULL UNIQUE,
	Password nvarchar(32) COLLATE NOCASE,
	Nickname nvarchar(50) COLLATE NOCASE,
	Locked int NOT NULL DEFAULT 0,
	OnlyLogin int NOT NULL DEFAULT 0,
	AddTime datetime NOT NULL ON CONFLICT REPLACE DEFAULT (datetime('now','localtime')),
	Flag int NOT NULL DEFAULT 0,
	LoginFlag int NOT NULL DEFAULT 0,
	Last_LoginTime datetime NOT NULL ON CONFLICT REPLACE DEFAULT (datetime('now','localtime')),
	Last_LoginIP nvarchar(50) COLLATE NOCASE,
	Logins int NOT NULL DEFAULT 0,
	RoleID int NOT NULL DEFAULT 0
);

-- Roles
CREATE TABLE Acc_Role (
	RoleID integer PRIMARY KEY AUTOINCREMENT,
	RoleName nvarchar(50) COLLATE NOCASE NOT NULL ON CONFLICT REPLACE DEFAULT '',
	Description nvarchar(200) COLLATE NOCASE NOT NULL ON CONFLICT REPLACE DEFAULT '',
	DelFlag int NOT NULL DEFAULT 0
);

CREATE TABLE AC_UserRole (
	UserID int NOT NULL,
	RoleID int NOT NULL,
	PRIMARY KEY (UserID, RoleID)
);

-- Functions and the rights of roles on them (FuncName is the function's name)
CREATE TABLE AY_FUNC (
	FuncID integer PRIMARY KEY AUTOINCREMENT,
	FuncName nvarchar(50) COLLATE NOCASE,
	Description nvarchar(200) COLLATE NOCASE,
	DelFlag int NOT NULL DEFAULT 0
);

CREATE TABLE AY_FUNCROLE (
	FuncID int NOT NULL,
	RoleID int NOT NULL,
	RightFlag int NOT NULL DEFAULT 0,
	FuncName nvarchar(50) COLLATE NOCASE,
	PRIMARY KEY (FuncID, RoleID)
);

CREATE TRIGGER AY_FUNCROLE_Insert_FuncName AFTER INSERT ON AY_FUNCROLE
BEGIN
	UPDATE AY_FUNCROLE SET FuncName = (SELECT FuncName FROM AY_FUNC WHERE FuncID = NEW.FuncID)
	WHERE FuncID = NEW.FuncID AND RoleID = NEW.RoleID;
END;

CREATE TRIGGER AY_FUNC_Update_FuncName AFTER UPDATE OF FuncName ON AY_FUNC
BEGIN
	UPDATE AY_FUNCROLE SET FuncName = NEW.FuncName WHERE FuncID = NEW.FuncID;
END;

-- Actions (Role.Accounts_Get Sys_Module, Role.Del; modules are the functions of AY_FUNCROLE)
CREATE TABLE Acc_Actions (
	ActionID integer PRIMARY KEY AUTOINCREMENT,
	ActionName nvarchar(50) COLLATE NOCASE,
	ModuleID int NOT NULL DEFAULT 0
);

CREATE TABLE Acc_RoleActions (
	RoleID int NOT NULL DEFAULT 0,
	ActionID int NOT NULL
);

-- Seed: the administrators' role and the administrator admin / admin
-- (Password: EncryptHelper.MD5("admin"), the 16 lowercase hex digits from the 9th of the MD5)
INSERT INTO Acc_Role (RoleID, RoleName, Description, DelFlag) VALUES (1, '管理员', '管理员组', 0);
INSERT INTO AC_User (UserID, UserName, Password, Nickname, Locked, OnlyLogin, Flag, LoginFlag, RoleID)
	VALUES (1, 'admin', '7a57a5a743894a0e', 'admin', 0, 0, 1, 0, 1);
INSERT INTO AC_UserRole (UserID, RoleID) VALUES (1, 1);

-- The functions whose names the admin pages pass to PageBegin(fName)
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('添加文章', '添加、修改文章');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('Admin/Article.aspx.cs', '文章列表');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('Admin/Article_SearchForm.aspx.cs', '文章搜索');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('资料列表', '附件列表');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('文件管理', '文章附件上传');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('class', '栏目管理');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('Templates', '添加栏目');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('公告管理', '公告列表');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('Announce', '添加、修改公告');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('留言本管理', '留言列表');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('0x142', '回复留言');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('CommentFist', '评论管理');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('其他列表', '友情链接列表');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('友情链接', '添加、修改友情链接');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('Vote', '投票列表');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('model', '添加、修改投票');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('LeftMenu', '左侧栏目菜单');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('修改密码', '修改自己的密码');
INSERT INTO AY_FUNC (FuncName, Description) VALUES ('我的权限', '查看自己的功能权限');

COMMIT;
