-- a small seed for the site
insert into ix_Users (UserName) values ('alice');
insert into ix_Users (UserName) values ('bob');
insert into ix_UserLimits (UserID, LimitID, ModuleID) values (1, 1, '305e034e-0925-4c16-995d-a7ca05095791');
insert into ix_Roles (Role) values ('Administrators');
insert into ix_Roles (Role) values ('Editors');
insert into ix_WebSiteInfo (AddUser, WebName, Url, WebLog, Demo, IsAuditing, AddDate) values ('admin', 'Mono Project', 'http://www.mono-project.com', '', 'Mono runtime', 1, '2026-01-05 10:00:00');
insert into ix_WebSiteInfo (AddUser, WebName, Url, WebLog, Demo, IsAuditing, AddDate) values ('alice', 'nginx', 'http://nginx.org', '', 'web server', 0, '2026-02-10 09:30:00');
