CREATE TABLE words (word TEXT, BaseString TEXT, WordList INTEGER);
INSERT INTO words (word, WordList) VALUES
('LISTEN', 1), ('SILENT', 1), ('ENLIST', 1), ('TINSEL', 1),
('STOP', 1), ('POTS', 1), ('TOPS', 1), ('SPOT', 1),
('CAT', 1), ('COT', 1), ('CUT', 1), ('ACT', 1),
('EARTH', 1), ('HEART', 1), ('HATER', 1),
('DOG', 1), ('GOD', 1), ('DIG', 1),
('EVIL', 1), ('LIVE', 1), ('VILE', 1),
('STAR', 1), ('RATS', 1), ('ARTS', 1),
('NIGHT', 1), ('THING', 1),
('HOUSE', 1), ('MOUSE', 1), ('TREE', 1), ('WORD', 1);
