-- Stand-in for the shop's member database (SQLite): the member table and the SMS outbox.
create table vip (vip varchar(20), vipname varchar(40), vipsex varchar(2), vipbirth date, vipgrade varchar(20), mobile varchar(20));
create table smsout (mobile varchar(20), content varchar(500));
insert into vip values ('V001', '张三', '男', date('now', '-30 years'), '金卡', '13800000001');
insert into vip values ('V002', '李四', '女', date('now', '-25 years', '+1 month'), '银卡', '13800000002');
insert into vip values ('V003', '王五', '女', date('now', '-40 years'), '普通', null);
