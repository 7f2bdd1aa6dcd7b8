-- The job portal's database for SQL Server: the tables, the one admin account and the stored procedures that the pages call.
create table register (Name nvarchar(100), Mobile nvarchar(20), Email nvarchar(100), Password nvarchar(100), Pic nvarchar(300), Resume nvarchar(300));
create table admin (Email nvarchar(100), Password nvarchar(100));
insert into admin (Email, Password) values ('admin@jobportal.local', 'admin123');
create table company (id int identity(1,1) primary key, CName nvarchar(100));
create table categorey (id int identity(1,1) primary key, ctid int, CTRName nvarchar(100));
create table job (jid int identity(1,1) primary key, JName nvarchar(100), Qualification nvarchar(100), Salary nvarchar(50), Detail nvarchar(1000), cmid int, cid int);
create table apply (id int identity(1,1) primary key, Name nvarchar(100), Email nvarchar(100), Mobile nvarchar(20), Pic nvarchar(300), aid int, Date date);
GO
create procedure _reg @Name nvarchar(100), @Mobile nvarchar(20), @Email nvarchar(100), @Password nvarchar(100), @Pic nvarchar(300), @Resume nvarchar(300) as
insert into register (Name, Mobile, Email, Password, Pic, Resume) values (@Name, @Mobile, @Email, @Password, @Pic, @Resume);
GO
create procedure _log @Email nvarchar(100), @Password nvarchar(100) as
select count(*) from register where Email = @Email and Password = @Password;
GO
create procedure admlog @Email nvarchar(100), @Password nvarchar(100) as
select count(*) from admin where Email = @Email and Password = @Password;
GO
create procedure _aply @Name nvarchar(100), @Email nvarchar(100), @Mobile nvarchar(20), @aid int, @Pic nvarchar(300) as
insert into apply (Name, Email, Mobile, Pic, aid, Date) values (@Name, @Email, @Mobile, @Pic, @aid, getdate());
GO
create procedure _cmname @CName nvarchar(100) as
insert into company (CName) values (@CName);
GO
create procedure _ctrg @ctid int, @CTRName nvarchar(100) as
insert into categorey (ctid, CTRName) values (@ctid, @CTRName);
GO
create procedure _job @cmid int, @cid int, @JName nvarchar(100), @Qualification nvarchar(100), @Salary nvarchar(50), @Detail nvarchar(1000) as
insert into job (JName, Qualification, Salary, Detail, cmid, cid) values (@JName, @Qualification, @Salary, @Detail, @cmid, @cid);
GO
