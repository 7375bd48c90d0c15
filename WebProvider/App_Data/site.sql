-- The site's tables, as the classes of logic read and write them.
create table Admin_Info (Admin_ID integer primary key, Admin_UserName nvarchar(50), Admin_Password nvarchar(50), Admin_ReadMe nvarchar(200));
create table Board_Info (Board_ID integer primary key, Board_Name nvarchar(50), Board_Body ntext, Board_Order int, Board_Align nvarchar(10));
create table Author_Info (Author_ID integer primary key, Author_Text nvarchar(50), Author_Body ntext, Author_Order int);
create table Link_Info (Link_ID integer primary key, Link_Text nvarchar(50), Link_ReadMe nvarchar(200), Link_Logo nvarchar(200), Link_Url nvarchar(200), Link_Password nvarchar(50), Link_Email nvarchar(100), Link_QQ nvarchar(20), Link_IsLogo int default 0);
create table NewLink_Info (NewLink_ID integer primary key, NewLink_Text nvarchar(50), NewLink_ReadMe nvarchar(200), NewLink_Logo nvarchar(200), NewLink_Url nvarchar(200), NewLink_Password nvarchar(50), NewLink_Email nvarchar(100), NewLink_QQ nvarchar(20));
create table Menu_Info (Menu_ID integer primary key, Menu_Text nvarchar(50), Menu_Url nvarchar(200), Menu_Order int);
create table Message_Info (Message_ID integer primary key, Message_Author nvarchar(50), Message_Body ntext, Message_IsShow int default 1, Message_Date datetime default (strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')));
create table Note_Group_Info (Note_Group_ID integer primary key, Note_Group_Name nvarchar(50), Note_Group_ReadMe nvarchar(200), Note_Group_Orders int);
create table Note_Info (Note_ID integer primary key, Note_Title nvarchar(100), Note_Body ntext, Note_Group_ID int, Note_Date datetime default (strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')), Note_Time int default 0, Note_Egg int default 0, Note_Flower int default 0);
create table Public_Info (Public_ID integer primary key, Public_Name nvarchar(50), Public_Body ntext);
create table Soft_Info (Soft_ID integer primary key, Soft_Name nvarchar(100), Soft_Version nvarchar(50), Soft_Url1 nvarchar(200), Soft_Url2 nvarchar(200), Soft_Url3 nvarchar(200), Soft_Size nvarchar(50), Soft_Author nvarchar(50), Soft_Email nvarchar(100), Soft_Image nvarchar(200), Soft_ReadMe ntext, Soft_Date datetime default (strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')), Soft_Time int default 0, Soft_Egg int default 0, Soft_Flower int default 0);
create table UserPage_Info (UserPage_ID integer primary key, UserPage_Title nvarchar(100), UserPage_Body ntext);
