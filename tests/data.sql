INSERT INTO reg VALUES
(1,'Asha','Patel','asha','pw1',30,'2026-01-05','asha@example.com',9876543210,'12 Lake Road',380001,2,'~/images/default.png'),
(2,'Ravi','Shah','ravi','pw2',41,'2026-02-10','ravi@example.com',9800000002,'4 Hill Street',390002,3,'~/images/default.png'),
(3,'Meena','Rao','meena','pw3',25,'2026-03-15','meena@example.com',9800000003,'7 River Lane',395003,2,'~/images/default.png'),
(4,'Kiran','Das','kiran','pw4',35,'2026-04-20','kiran@example.com',9800000004,'9 Park Road',360004,4,'~/images/default.png'),
(5,'Vijay','Nair','vijay','pw5',50,'2026-05-25','vijay@example.com',9800000005,'3 Fort Road',380005,1,'~/images/default.png'),
(6,'Nita','Jain','nita','pw6',28,'2026-06-30','nita@example.com',9800000006,'1 Canal Road',380006,2,'~/images/default.png'),
(7,'Sam','Roy','sam','pw7',33,'2026-07-01','sam@example.com',9800000007,'2 Mill Road',380007,1,'~/images/default.png'),
(8,'Lata','Sen','lata','pw8',44,'2026-07-02','not-an-address',9800000008,'5 Dock Road',380008,1,'~/images/default.png');
INSERT INTO connection VALUES(101,2,'New domestic connection','2026-07-01','APPROVED'),(102,2,'Meter shift','2026-08-02','PENDING');
INSERT INTO complaint VALUES(201,2,'Low pressure','Weak flow in the mornings','2026-07-03','CLOSED'),
(202,2,'Leakage','Pipe leaks near the gate','2026-08-04','PENDING');
