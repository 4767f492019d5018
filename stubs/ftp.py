"""FTP server stand-in (Debian's python3-pyftpdlib).

One user, taken with the server's address from the global settings XML that the web stand-in
serves, so the program logs in with what it downloads. Its root is <run>/ftp: public_html/
receives the bar settings uploads (served back by the web stand-in) and Garsatix/Version/
holds the update files.

usage: /usr/bin/python3 ftp.py <run folder>
"""
import os
import sys
import xml.etree.ElementTree as ElementTree

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
settings = ElementTree.parse(os.path.join(HERE, "data", "Garsatix", "MELDALIOGlobalSettings.xml")).find("FTPSettings")
root = os.path.join(sys.argv[1], "ftp")
authorizer = DummyAuthorizer()
authorizer.add_user(settings.findtext("UserName"), settings.findtext("Password"), root, perm="elradfmw")
FTPHandler.authorizer = authorizer
host, port = settings.findtext("Host").rsplit(":", 1)
FTPServer((host, int(port)), FTPHandler).serve_forever()
